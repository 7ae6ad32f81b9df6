/*
 * Holds one string key and its string value as two public, mutable fields.
 */
namespace DalvoTra.Protect
{
    public class Item
    {
        public string Key;
        public string Value;

        public Item(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
