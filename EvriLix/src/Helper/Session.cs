/*
 * Holds app-wide appearance settings as public static fields and looks up bitmaps from two
 * embedded resource sets, one for normal images and one for large ones. The static constructor
 * builds the fonts and both ResourceManagers before any member is first used, so the lookup
 * methods can rely on them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace EvriLix.Helper
{
    /// <summary>
    /// Summary description for Session.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// The fonts are single shared instances, so callers should not dispose them.
        /// </summary>
        static Session()
        {
            FontListTitle = new Font("Verdana", 12, FontStyle.Bold);
            FontListDescription = new Font("Verdana", 9, FontStyle.Regular);
            FontComboTitle = new Font("Verdana", 10, FontStyle.Bold);
            FontComboDescription = new Font("Verdana", 8, FontStyle.Regular);

            resourceManager = new ResourceManager("EvriLix.Image", Assembly.GetExecutingAssembly());
            // This base name is the same resource set the LargeImage class reads, so
            // ImageLarge("ErrorL") reaches the bitmap behind LargeImage.ErrorL.
            resourceManagerL = new ResourceManager("EvriLix.LargeImage", Assembly.GetExecutingAssembly());
        }

        #region Standard

        /// <summary>
        /// These fields are not readonly, so an assignment changes the value for every later reader
        /// in the application.
        /// </summary>
        public static Color ColorFocusBack = Color.LightBlue;
        public static Color ColorFocusFore = Color.Black;
        public static Color ColorLabelBack = Color.Black;
        public static Color ColorLabelFore = Color.White;
        public static Color ColorTextBack = Color.White;
        public static Color ColorTextFore = Color.Black;
        public static Color ColorButtonBack = Color.Black;
        public static Color ColorButtonFore = Color.White;
        public static Color ColorListSeparator = Color.LightGreen;

        // List
        public static Color ColorListBack = Color.Black;
        public static Color ColorListItemBack = Color.Black;
        public static Color ColorListTitleFore = Color.White;
        public static Color ColorListDescriptionFore = Color.White;
        /// <summary>
        /// FromArgb with three arguments gives an opaque colour, here red 255, green 120, blue 0.
        /// </summary>
        public static Color ColorListTitle = Color.FromArgb(255, 120, 0);
        public static Color ColorListMarker = Color.Orange;
        public static Color ColorListTotal = Color.FromArgb(27, 27, 27);

        // For good/bad colors
        public static Color ColorGood = Color.DarkGreen;
        public static Color ColorGoodLight = Color.Green;
        public static Color ColorBad = Color.DarkRed;
        public static Color ColorBadLight = Color.Red;

        public static Font FontListTitle;
        public static Font FontListDescription;
        public static Font FontComboTitle;
        public static Font FontComboDescription;

        private static ResourceManager resourceManager;
        private static ResourceManager resourceManagerL;

        public static Image Image(string key)
        {
            // GetObject returns null for an unknown key, which the cast passes through as null; a
            // resource that is not an Image throws InvalidCastException.
            return (Image)resourceManager.GetObject(key);
        }

        public static Image ImageLarge(string key)
        {
            return (Image)resourceManagerL.GetObject(key);
        }

        #endregion

    }

}
