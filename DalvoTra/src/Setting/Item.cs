/*
 * A serializable setting pair: a string key with an untyped object value and a public IsCoded
 * flag. The parameterless constructor lets an Item exist before its key and value are assigned.
 */
using System;

namespace DalvoTra.Setting
{
    [Serializable]
    public class Item
    {
        public string Key;
        object value;
        Type type;

        public object Value
        {
            get { return value; }
            set { this.value = value;  }
        }

        public Item() { }

        public Item(string key, object value)
        {            
            Key = key;
            Value = value;
        }

        public bool IsCoded;

    }
}
