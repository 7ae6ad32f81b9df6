/*
 * Persists string settings in configuration.dat beside the executable as concatenated key and
 * value tag pairs, encoding each value on save and decoding it on load. Read and Write only touch
 * Items in memory, so changes reach disk only through Save, which rewrites the whole file. Load
 * appends to Items without clearing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalvoTra.Helper;

namespace DalvoTra.Protect
{
  public class List
  {
    public List<Item> Items;

    public List()
      : base()
    {
      Items = new List<Item>();
    }

    private string FileProtect
    {
      get
      {
        return String.Format("{0}\\configuration.dat", Session.AppExePath);
      }
    }

    public void Load()
    {      
      if (!File.Exists(FileProtect))
        return;

      string readFileText = string.Empty;

      using (StreamReader readFile = new StreamReader(FileProtect) )
      {
        readFileText = readFile.ReadToEnd();
        readFile.Close();
      }

      int startKey;
      // Each pass takes one pair from the front of the text. For "<key>a</key><value>Xy</value>",
      // startKey is 5 and endKey is 6, which gives key "a". startValue is 19 and endValue is 21,
      // which gives "Xy". The remainder then starts at 29, the end of the string, so the loop
      // stops.
      while ((startKey = readFileText.IndexOf("<key>")) >= 0)
      {
        startKey = startKey + 5;
        int endKey = readFileText.IndexOf("</key>");

        int startValue = readFileText.IndexOf("<value>") + 7;
        int endValue = readFileText.IndexOf("</value>");

        string key = readFileText.Substring(startKey, endKey - startKey);
        string value = readFileText.Substring(startValue, endValue - startValue);

        Items.Add(new Item(key, DalvoTra.Helper.Code.Decode(value)));
        readFileText = readFileText.Substring(endValue + 8, readFileText.Length - (endValue + 8));
      }

      GC.Collect();
    }

    public void Save()
    {
      using (StreamWriter writeFile = new StreamWriter(FileProtect, false))
      {
        foreach (Item item in Items)
          writeFile.Write(string.Format("<key>{0}</key><value>{1}</value>", item.Key, DalvoTra.Helper.Code.Encode(item.Value)));

        writeFile.Flush();
        writeFile.Close();
      }
      GC.Collect();
    }

    /// <summary>
    /// Returns the first match, so a key loaded twice is read and overwritten only at its first
    /// entry.
    /// </summary>
    private Item FindItemByKey(string key)
    {
      IEnumerable<Item> findItem = Items.Where(items => items.Key.Equals(key));
      if (findItem.Count() > 0)
        return findItem.First();

      return null;
    }

    public void Write(string key, string value)
    {
      Item item = FindItemByKey(key);
      if (item == null)
      {
        item = new Item(key, value);
        Items.Add(item); 
      }
      else
      {
        item.Value = value;
      }
    }

    public string Read(string key)
    {
      Item item = FindItemByKey(key);
      if (item == null)
        return null;
        
      return item.Value;
    }
  }

}
