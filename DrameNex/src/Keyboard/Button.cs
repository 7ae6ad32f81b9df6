/*
 * One key of an on-screen keyboard, placed by row and position within a named section. Its text is
 * stored in the shared settings list under a SubProfile_Row_Position key.
 */
using System.Drawing;
namespace DrameNex.Keyboard
{
    public class Button
    {
        private string SubProfile;
        public int Row;
        public int Position;
        private string key;
        public Rectangle Rectangle;
        public bool IsFunction;
        public Image Image;
        internal Setting.List Setting;

        public Button(string subProfileName, int row, int position)
        {
            this.SubProfile = subProfileName;
            Row = row;
            Position = position;
        }

        public Button(string subProfileName, int row, int position, string key)
        {
            this.SubProfile = subProfileName;
            Row = row;
            Position = position;
            this.key = key;
        }

        /// <summary>
        /// Unlike the other constructors, this one leaves the section name, row and position unset.
        /// </summary>
        public Button(string key, Rectangle rectangle, bool isFunction)
        {
            Key = key;
            Rectangle = rectangle;
            IsFunction = isFunction;
        }

        public string Key
        {
            get
            {
                // A null or empty key is read lazily from Setting. For example, section Alpha, row
                // 1, position 3 looks up Alpha_1_3, and Save writes back under that same key.
                if (string.IsNullOrEmpty(key))
                {
                    key = (string)Setting.Read(string.Format("{0}_{1}_{2}", SubProfile, Row, Position));
                }
                return key;
            }
            set { key = value; }
        }

        internal void Save()
        {
            Setting.Write(string.Format("{0}_{1}_{2}", SubProfile, Row, Position), Key);
        }
    }
}
