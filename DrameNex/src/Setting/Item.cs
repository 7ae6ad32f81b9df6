/*
 * Holds one serializable key-value setting that can optionally be stored in encoded form through
 * Code. When IsCoded is true, the setter records the value's runtime type and stores its text
 * encoded. The getter decodes that text and converts it back for Int64, Int32, DateTime and bool,
 * and returns a string for any other type. IsCoded must be set before Value, as the three-argument
 * constructor does.
 */
using System;
using System.Globalization;

namespace DrameNex.Setting
{
  [Serializable]
  public class Item
  {
    public string Key;
    private object value;
    private Type type;

    public bool IsCoded;

    public object Value
    {
      get
      {
        if (IsCoded)
        {
          string strCode = Code.Decode((string)value);
          if (type == typeof(Int64)) return Convert.ToInt64(strCode);
          if (type == typeof(Int32)) return Convert.ToInt32(strCode);
          // The invariant culture matches the one used when encoding, so a DateTime converts back
          // the same on any machine.
          if (type == typeof(DateTime)) return Convert.ToDateTime(strCode, CultureInfo.InvariantCulture);
          if (type == typeof(bool)) return Convert.ToBoolean(strCode);
          return strCode;
        }
        else
        {
          return value;
        }
      }
      set
      {
        if (IsCoded)
        {
          // The type is recorded only in coded mode; uncoded values are stored and returned as the
          // object itself.
          type = value.GetType();
          if (type == typeof(DateTime))
          {
            this.value = Code.Encode(((DateTime)value).ToString(CultureInfo.InvariantCulture));
          }
          else
          {
            this.value = Code.Encode(value.ToString());
            
          }
        }
        else
        {
          this.value = value;
        }
      }
    }

    public Item() { }
    public Item(string key, object value)
    {
      this.Key = key;
      this.Value = value;
    }
    public Item(string key, object value, bool coded)
    {
      this.IsCoded = coded;
      this.Key = key;
      this.Value = value;
    }
  }
}
