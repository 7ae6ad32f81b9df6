/*
 * Encodes and decodes by XOR-ing each character with a fixed key; since XOR is its own inverse,
 * both methods give the same output.
 */
using System;

namespace DrameNex
{
  public class Code
  {
    private static UInt16 key = 74;

    public static string Encode(String str)
    {
      string retVal = "";
      for (int i = 0; i < str.Length; i++)
      {
        retVal += (char)(str[i] ^ key);
      }
      return retVal;
    }

    public static string Decode(String str)
    {
      string retVal = "";
      for (int i = 0; i < str.Length; i++)
      {
        retVal += (char)(str[i] ^ key);
      }
      return retVal;
    }
  }
}
