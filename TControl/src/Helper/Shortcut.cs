/*
 * Static properties that read and write shared session settings held elsewhere: Data passes the
 * runtime flag, database and date formats through to DalvoTra.Helper.Session, and Media passes
 * colors, fonts and image lookups through to EvriLix.Helper.Session. Nothing is stored here, so a
 * value set through these properties and one set on the session directly are the same value. The
 * controls in this library read these settings when they are built or when their text is set, so
 * settings should be in place before such controls are created.
 */
using System.Windows.Forms;
using System.Drawing;
using ElveVio;

namespace TControl.Helper
{
    /// <summary>
    /// No access modifier means the class is internal, so only code in this assembly can use these
    /// shortcuts.
    /// </summary>
    class Shortcut
    {
        public class Data
        {//Начало класса 
            /// <summary>
            /// Button translates its text only when this is true; while it is false, text is kept
            /// exactly as given.
            /// </summary>
            public static bool IsRuntime
            {
                get { return DalvoTra.Helper.Session.IsRuntime; }
                set { DalvoTra.Helper.Session.IsRuntime = value; }
            }
            /// <summary>
            /// When runtime is on, Button reads Tables.Translation from this value each time its
            /// Text is set, so it has to be assigned before translated text is set.
            /// </summary>
            public static DalvoTra.Database Database
            {
                get { return DalvoTra.Helper.Session.Database; }
                set { DalvoTra.Helper.Session.Database = value; }
            }
            /// <summary>
            /// The date formats are held as plain strings; nothing here checks or parses them.
            /// </summary>
            public static string DateShortFormat
            {
                set { DalvoTra.Helper.Session.DateShortFormat = value; }
                get { return DalvoTra.Helper.Session.DateShortFormat; }
            }
            public static string DateTimeFormat
            {
                set { DalvoTra.Helper.Session.DateTimeFormat = value; }
                get { return DalvoTra.Helper.Session.DateTimeFormat; }
            }
        }//Конец класса

        /// <summary>
        /// Button reads the button colors, Label the label colors and ImageButton the text back
        /// color, each once in its constructor. Changing a color later does not recolor controls
        /// that already exist.
        /// </summary>
        public class Media
        {//Начало класса 
            public static Color ColorFocusBack
            {
                set { EvriLix.Helper.Session.ColorFocusBack = value; }
                get { return EvriLix.Helper.Session.ColorFocusBack; }
            }
            public static Color ColorFocusFore
            {
                set { EvriLix.Helper.Session.ColorFocusFore = value; }
                get { return EvriLix.Helper.Session.ColorFocusFore; }
            }
            public static Color ColorLabelBack
            {
                set { EvriLix.Helper.Session.ColorLabelBack = value; }
                get { return EvriLix.Helper.Session.ColorLabelBack; }
            }
            public static Color ColorLabelFore
            {
                set { EvriLix.Helper.Session.ColorLabelFore = value; }
                get { return EvriLix.Helper.Session.ColorLabelFore; }
            }
            public static Color ColorTextBack
            {
                set { EvriLix.Helper.Session.ColorTextBack = value; }
                get { return EvriLix.Helper.Session.ColorTextBack; }
            }
            public static Color ColorTextFore
            {
                set { EvriLix.Helper.Session.ColorTextFore = value; }
                get { return EvriLix.Helper.Session.ColorTextFore; }
            }
            public static Color ColorButtonBack
            {
                set { EvriLix.Helper.Session.ColorButtonBack = value; }
                get { return EvriLix.Helper.Session.ColorButtonBack; }
            }
            public static Color ColorButtonFore
            {
                set { EvriLix.Helper.Session.ColorButtonFore = value; }
                get { return EvriLix.Helper.Session.ColorButtonFore; }
            }
            public static Color ColorListSeparator
            {
                set { EvriLix.Helper.Session.ColorListSeparator = value; }
                get { return EvriLix.Helper.Session.ColorListSeparator; }
            }
            public static Color ColorListBack
            {
                set { EvriLix.Helper.Session.ColorListBack = value; }
                get { return EvriLix.Helper.Session.ColorListBack; }
            }
            public static Color ColorListItemBack
            {
                set { EvriLix.Helper.Session.ColorListItemBack = value; }
                get { return EvriLix.Helper.Session.ColorListItemBack; }
            }
            public static Color ColorListTitleFore
            {
                set { EvriLix.Helper.Session.ColorListTitleFore = value; }
                get { return EvriLix.Helper.Session.ColorListTitleFore; }
            }
            public static Color ColorListDescriptionFore
            {
                set { EvriLix.Helper.Session.ColorListDescriptionFore = value; }
                get { return EvriLix.Helper.Session.ColorListDescriptionFore; }
            }
            /// <summary>
            /// Fonts are passed through as Font objects, with no size or style adjustment here.
            /// </summary>
            public static Font FontListTitle
            {
                set { EvriLix.Helper.Session.FontListTitle = value; }
                get { return EvriLix.Helper.Session.FontListTitle; }
            }
            public static Font FontListDescription
            {
                set { EvriLix.Helper.Session.FontListDescription = value; }
                get { return EvriLix.Helper.Session.FontListDescription; }
            }
            public static Font FontComboTitle
            {
                set { EvriLix.Helper.Session.FontComboTitle = value; }
                get { return EvriLix.Helper.Session.FontComboTitle; }
            }
            public static Font FontComboDescription
            {
                set { EvriLix.Helper.Session.FontComboDescription = value; }
                get { return EvriLix.Helper.Session.FontComboDescription; }
            }
            /// <summary>
            /// The key is passed on unchanged; what comes back for a key that is not known is up to
            /// EvriLix.Helper.Session.Image.
            /// </summary>
            public static Image Image(string key)
            {
                return EvriLix.Helper.Session.Image(key);
            }
            /// <summary>
            /// This is a separate lookup from Image, so the same key may give a different picture.
            /// </summary>
            public static Image ImageLarge(string key)
            {
                return EvriLix.Helper.Session.ImageLarge(key);
            }
        }//Конец класса
    }
}
