using System.Drawing;
using EvriLix.Helper;
using System.Drawing.Text;

namespace DrameNex.Helper
{
    /// <summary>
    /// Referencias
    /// </summary>
    class Shortcut
    {
        /// <summary>
        /// Static pass-through to Session: reads and writes here change the shared session values,
        /// so every control using these sees the change at once.
        /// </summary>
        public class Media
        {
            /// <summary>
            /// Each property holds no state of its own; setting it stores straight into Session, so
            /// there is no local copy to keep in sync.
            /// </summary>
            public static Color ColorFocusBack
            {
                get { return Session.ColorFocusBack; }
                set { Session.ColorFocusBack = value; }
            }

            public static Color ColorFocusFore
            {
                get { return Session.ColorFocusFore; }
                set { Session.ColorFocusFore = value; }
            }

            public static Color ColorLabelBack
            {
                get { return Session.ColorLabelBack; }
                set { Session.ColorLabelBack = value; }
            }

            public static Color ColorLabelFore
            {
                get { return Session.ColorLabelFore; }
                set { Session.ColorLabelFore = value; }
            }

            public static Color ColorTextBack
            {
                get { return Session.ColorTextBack; }
                set { Session.ColorTextBack = value; }
            }

            public static Color ColorTextFore
            {
                get { return Session.ColorTextFore; }
                set { Session.ColorTextFore = value; }
            }

            public static Color ColorButtonBack
            {
                get { return Session.ColorButtonBack; }
                set { Session.ColorButtonBack = value; }
            }

            public static Color ColorButtonFore
            {
                get { return Session.ColorButtonFore; }
                set { Session.ColorButtonFore = value; }
            }

            public static Color ColorListSeparator
            {
                get { return Session.ColorListSeparator; }
                set { Session.ColorListSeparator = value; }
            }

            public static Color ColorListBack
            {
                get { return Session.ColorListBack; }
                set { Session.ColorListBack = value; }
            }

            public static Color ColorListItemBack
            {
                get { return Session.ColorListItemBack; }
                set { Session.ColorListItemBack = value; }
            }

            public static Color ColorListTitleFore
            {
                get { return Session.ColorListTitleFore; }
                set { Session.ColorListTitleFore = value; }
            }

            public static Color ColorListDescriptionFore
            {
                get { return Session.ColorListDescriptionFore; }
                set { Session.ColorListDescriptionFore = value; }
            }

            /// <summary>
            /// Font properties hand back the shared Font object from Session rather than a copy, so
            /// disposing a returned font affects every control that uses it.
            /// </summary>
            public static Font FontListTitle
            {
                get { return Session.FontListTitle; }
                set { Session.FontListTitle = value; }
            }

            public static Font FontListDescription
            {
                get { return Session.FontListDescription; }
                set { Session.FontListDescription = value; }
            }

            public static Font FontComboTitle
            {
                get { return Session.FontComboTitle; }
                set { Session.FontComboTitle = value; }
            }

            public static Font FontComboDescription
            {
                get { return Session.FontComboDescription; }
                set { Session.FontComboDescription = value; }
            }

            /// <summary>
            /// Image lookups are delegated by key to Session; what happens for an unknown key is
            /// decided there.
            /// </summary>
            public static Image Image(string key)
            {
                return Session.Image(key);
            }

            /// <summary>
            /// Same lookup as Image but for the large image set, with the same key.
            /// </summary>
            public static Image ImageLarge(string key)
            {
                return Session.ImageLarge(key);
            }
        }
    }
}
