/*
 * Encode and Decode both XOR each character with the shared key, so either one undoes the other:
 * Decode(Encode(s)) returns s.
 */
namespace DalvoTra.Helper
{
    public class Code
    {
        /// <summary>
        /// Changing this value stops strings encoded earlier from decoding back.
        /// </summary>
        static ushort key = 74;

        static public string Encode(string str)
        {
            string result = "";

            for (int i = 0; i < str.Length; ++i)
            {
                result = result + (char)((str[i] ^ key));
            }

            return result;
        }

        static public string Decode(string str)
        {
            string result = "";

            for (int i = 0; i < str.Length; ++i)
            {
                result = result + (char)((str[i] ^ key));
            }

            return result;
        }
    }
}
