/*
 * Keeps settings entries in memory and stores them as an XML-serialized list of Item in a file
 * that defaults to a location beside the executable. Load replaces Items with the file's contents
 * when the file exists, and Save writes the whole list back. Write adds or updates an entry by
 * key, and Read returns its value. Both use the same linear key lookup, so call Load before Read
 * to see stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using DrameNex.Helper;

namespace DrameNex.Setting
{
   public class List
    {
        private string fileSetting;

        public List<Item> Items;

        public List()
        {
            this.Items = new List<Item>();
        }

        public List(string fileSetting)
        {
            this.Items = new List<Item>();
            this.fileSetting = fileSetting;
        }

        public string FileSetting
        {
            get
            {
                if (string.IsNullOrEmpty(fileSetting))
                {
                    // The default path is built only when no path is set. It is then cached in the
                    // field, so later reads return this same path.
                    fileSetting = string.Format("{0}\\standard_control_setting.dat", Session.AppExePath);
                }
                return fileSetting;
            }

            set
            {
                fileSetting = value;
            }
        }

        public void Load()
        {
            if (!File.Exists(FileSetting))
                return;
            using (FileStream fs = new FileStream(FileSetting, FileMode.Open))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<Item>));
                // Deserialize replaces Items instead of merging, so any entries written before
                // Load are discarded.
                Items = (List<Item>)serializer.Deserialize(fs);
                fs.Flush();
                fs.Close();
            }
            GC.Collect();
        }

        public void Save()
        {
            // Truncate needs an existing file and CreateNew fails on one, so the mode is chosen by
            // the existence check.
            using (FileStream fs = new FileStream(FileSetting, File.Exists(FileSetting) ? FileMode.Truncate : FileMode.CreateNew))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<Item>));
                serializer.Serialize(fs, Items);
                fs.Flush();
                fs.Close();
            }
            GC.Collect();
        }

        private Item FindItemByKey(string key)
        {
            // Keys are matched case-sensitively. If a key appears twice, only the first entry is
            // ever read or updated.
            IEnumerable<Item> query = Items.Where(items => items.Key.Equals(key));
            if (query.Count() > 0)
            {
                return query.First();
            }
            return null;
        }

        public void Write(string key, object value, bool coded)
        {
            Item item = FindItemByKey(key);
            if (item == null)
            {
                item = new Item(key, value, coded);
                Items.Add(item);
                return;
            }
            // For an existing key, only this overload changes IsCoded. The two-argument Write
            // keeps the old flag.
            item.IsCoded = coded;
            item.Value = value;
        }

        public void Write(string key, object value)
        {
            Item item = FindItemByKey(key);
            if (item == null)
            {
                item = new Item(key, value);
                Items.Add(item);
                return;
            }
            item.Value = value;
        }

        public object Read(string key)
        {
            Item item = FindItemByKey(key);
            if (item == null)
            {
                // A missing key and a stored null value both return null.
                return null;
            }
            return item.Value;
        }

    }
}
