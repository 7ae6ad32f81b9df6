using System;

namespace DalvoTra
{
    /// <summary>
    /// One entry of a combo or menu list: the text shown as title, an optional description under
    /// it, and the value (usually the row key) handed back when the entry is chosen.
    /// </summary>
    public class ComboItem
    {
        public string Title;
        public string Description;
        public object Value;

        public ComboItem(string title, object value)
        {
            Title = title;
            Value = value;
        }
    }
}
