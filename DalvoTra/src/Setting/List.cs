/*
 * Holds settings as key–value items in memory and stores the whole list as an XML-serialized
 * List<Item> file. Write and Read both go through FindItemByKey, so each key used through Write
 * maps to one item, and Load and Save round-trip Items to that file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using DalvoTra.Helper;

namespace DalvoTra.Setting
{
    public class List
    {
        /// <summary>
        /// Load assigns a new list here, so any reference to the old list goes stale after loading.
        /// </summary>
        public List<Item> Items = null;

        public List()
        {
            this.Items = new List<Item>();
        }

        private string FileSetting
        {
            get
            {
                return string.Format("{0}\\setting.dat", Session.AppExePath);
            }
        }


        public void Load()
        {
            if (!File.Exists(this.FileSetting))
            {
                // With no file, Items stays as it was: empty after construction, or holding
                // earlier Writes.
                return;
            }

            using (FileStream fs = new FileStream(this.FileSetting, FileMode.Open))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<Item>));
                this.Items = (List<Item>)xs.Deserialize(fs);

                fs.Flush();
                fs.Close();
            }

            GC.Collect();
        }

        public void Save()
        {
            // Truncate clears an existing file so a shorter XML leaves no trailing old bytes.
            using (FileStream fs = new FileStream(this.FileSetting, File.Exists(this.FileSetting) ? FileMode.Truncate : FileMode.Create))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<Item>));
                xs.Serialize(fs, this.Items);

                fs.Flush();
                fs.Close();
            }

            GC.Collect();
        }

        private Item FindItemByKey(string key)
        {
            // string.Equals is ordinal and case-sensitive, and with duplicates the first item in
            // list order wins.
            var result = from Item items in this.Items
                         where items.Key.Equals(key)
                         select items;

            if (result.Count() > 0)
            {
                return result.First();
            }

            return null;
        }

        public void Write(string key, object value)
        {
            Item items = this.FindItemByKey(key);

            if (items == null)
            {
                items = new Item(key, value);
                this.Items.Add(items);
            }
            else
            {
                items.Value = value;
            }
        }

        public object Read(string key)
        {
            Item items = this.FindItemByKey(key);

            // A null result means either an unknown key or a stored null value.
            if (items == null)
            {
                return null;
            }

            return items.Value;
        }
    }
}
