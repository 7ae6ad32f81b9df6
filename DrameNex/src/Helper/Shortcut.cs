/*
 * Gives DrameNex code short static access to the shared look settings kept in
 * EvriLix.Helper.Session. Each property of the nested Media class is a pass-through: its getter
 * and setter read and write the Session member of the same name. The two image methods forward a
 * key to Session. Nothing is stored here, so a setter changes the value that every other reader of
 * Session sees. What comes back depends only on what Session holds at the time of the call.
 */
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
        /// Holds only static members, so callers use it without creating an instance.
        /// </summary>
        public class Media
        {
            /// <summary>
            /// Focus colours come as a back and fore pair. Setting one leaves the other as it was,
            /// so a full scheme change sets both.
            /// </summary>
            public static Color ColorFocusBack
            {
                get { return EvriLix.Helper.Session.ColorFocusBack; }
                set { EvriLix.Helper.Session.ColorFocusBack = value; }
            }

            public static Color ColorFocusFore
            {
                get { return EvriLix.Helper.Session.ColorFocusFore; }
                set { EvriLix.Helper.Session.ColorFocusFore = value; }
            }

            /// <summary>
            /// Label, text and button colours each follow the same back/fore pairing, every one
            /// mapped to its own Session member.
            /// </summary>
            public static Color ColorLabelBack
            {
                get { return EvriLix.Helper.Session.ColorLabelBack; }
                set { EvriLix.Helper.Session.ColorLabelBack = value; }
            }

            public static Color ColorLabelFore
            {
                get { return EvriLix.Helper.Session.ColorLabelFore; }
                set { EvriLix.Helper.Session.ColorLabelFore = value; }
            }

            public static Color ColorTextBack
            {
                get { return EvriLix.Helper.Session.ColorTextBack; }
                set { EvriLix.Helper.Session.ColorTextBack = value; }
            }

            public static Color ColorTextFore
            {
                get { return EvriLix.Helper.Session.ColorTextFore; }
                set { EvriLix.Helper.Session.ColorTextFore = value; }
            }

            public static Color ColorButtonBack
            {
                get { return EvriLix.Helper.Session.ColorButtonBack; }
                set { EvriLix.Helper.Session.ColorButtonBack = value; }
            }

            public static Color ColorButtonFore
            {
                get { return EvriLix.Helper.Session.ColorButtonFore; }
                set { EvriLix.Helper.Session.ColorButtonFore = value; }
            }

            /// <summary>
            /// The list colours (separator, background, item background, title and description
            /// text) are separate settings, so a list can be restyled one part at a time.
            /// </summary>
            public static Color ColorListSeparator
            {
                get { return EvriLix.Helper.Session.ColorListSeparator; }
                set { EvriLix.Helper.Session.ColorListSeparator = value; }
            }

            public static Color ColorListBack
            {
                get { return EvriLix.Helper.Session.ColorListBack; }
                set { EvriLix.Helper.Session.ColorListBack = value; }
            }

            public static Color ColorListItemBack
            {
                get { return EvriLix.Helper.Session.ColorListItemBack; }
                set { EvriLix.Helper.Session.ColorListItemBack = value; }
            }

            public static Color ColorListTitleFore
            {
                get { return EvriLix.Helper.Session.ColorListTitleFore; }
                set { EvriLix.Helper.Session.ColorListTitleFore = value; }
            }

            public static Color ColorListDescriptionFore
            {
                get { return EvriLix.Helper.Session.ColorListDescriptionFore; }
                set { EvriLix.Helper.Session.ColorListDescriptionFore = value; }
            }

            /// <summary>
            /// The getter returns the Font reference that Session holds and adds no copy of its
            /// own.
            /// </summary>
            public static Font FontListTitle
            {
                get { return EvriLix.Helper.Session.FontListTitle; }
                set { EvriLix.Helper.Session.FontListTitle = value; }
            }

            public static Font FontListDescription
            {
                get { return EvriLix.Helper.Session.FontListDescription; }
                set { EvriLix.Helper.Session.FontListDescription = value; }
            }

            /// <summary>
            /// Combo fonts are separate from list fonts, so changing a list font leaves combo text
            /// unchanged.
            /// </summary>
            public static Font FontComboTitle
            {
                get { return EvriLix.Helper.Session.FontComboTitle; }
                set { EvriLix.Helper.Session.FontComboTitle = value; }
            }

            public static Font FontComboDescription
            {
                get { return EvriLix.Helper.Session.FontComboDescription; }
                set { EvriLix.Helper.Session.FontComboDescription = value; }
            }

            /// <summary>
            /// Returns whatever Session.Image gives for the key. The result for an unknown or null
            /// key is decided in Session, not here.
            /// </summary>
            public static Image Image(string key)
            {
                return EvriLix.Helper.Session.Image(key);
            }

            /// <summary>
            /// Large-size counterpart of Image, forwarded to Session in the same way with the same
            /// key.
            /// </summary>
            public static Image ImageLarge(string key)
            {
                return EvriLix.Helper.Session.ImageLarge(key);
            }
        }
    }
}
