using System;
using System.Drawing;
using System.Collections.Generic;
using TControl;
using TControl.Helper;
using DalvoTra;
using static DalvoTra.Tables.Auto;
using static DalvoTra.Tables.Driver;
using static DalvoTra.Tables.Operator;

namespace AutoExpense.Helper
{
    class Shortcut
    {
        /// <summary>
        /// All the shortcuts for control
        /// </summary>
        public class Control
        {
            /// <summary>
            /// Get/set a list of custom menus
            /// </summary>
            public static List<CustomMenu> Menus
            {
                get { return TControl.Helper.Session.Menus; }
                set { TControl.Helper.Session.Menus = value; }
            }

            /// <summary>
            /// Remove a custom menu
            /// </summary>
            /// <param name="guid">Guid of the menu</param>
            public static void RemoveMenu(Guid guid)
            {
                TControl.Helper.Session.RemoveMenu(guid);
            }

            /// <summary>
            /// Return the orientation
            /// </summary>
            public static eOrientation Orientation
            {
                get { return TControl.Helper.Session.Orientation; }
            }

        }

        /// <summary>
        /// All shortcut for data
        /// </summary>
        public class Data
        {

            /// <summary>
            /// Get/set if in runtime mode
            /// </summary>
            public static bool IsRuntime { get { return DalvoTra.Helper.Session.IsRuntime; } set { DalvoTra.Helper.Session.IsRuntime = value; } }

            /// <summary>
            /// Get/set the serial number of the product
            /// </summary>
            public static string Licence { get { return DalvoTra.Helper.Session.Licence; } set { DalvoTra.Helper.Session.Licence = value; } }

            /// <summary>
            /// Get/set the current language to use
            /// </summary>
            public static string Language { get { return DalvoTra.Helper.Session.Language; } set { DalvoTra.Helper.Session.Language = value; } }

            /// <summary>
            /// Get/set the current selected auto to use
            /// </summary>
            public static AutoRow Auto { get { return DalvoTra.Helper.Session.AutoRow; } set { DalvoTra.Helper.Session.AutoRow = value; } }

            /// <summary>
            /// Get/set the current selected driver to use
            /// </summary>
            public static DriverRow Driver { get { return DalvoTra.Helper.Session.DriverRow; } set { DalvoTra.Helper.Session.DriverRow = value; } }

            /// <summary>
            /// Get/set a database object with AutoExpenses data
            /// </summary>
            public static Database Database { get { return DalvoTra.Helper.Session.Database; } set { DalvoTra.Helper.Session.Database = value; } }

            /// <summary>
            /// Get/set a setting list with AutoExpenses settings
            /// </summary>
            public static DalvoTra.Setting.List Setting { get { return DalvoTra.Helper.Session.Setting; } set { DalvoTra.Helper.Session.Setting = value; } }

            /// <summary>
            /// Get/set a protect list with AutoExpenses protect settings
            /// </summary>
            public static DalvoTra.Protect.List Protect { get { return DalvoTra.Helper.Session.Protect; } set { DalvoTra.Helper.Session.Protect = value; } }

            /// <summary>
            /// Get/set the current logged in user
            /// </summary>
            public static OperatorRow CurrentOperatorRow { get { return DalvoTra.Helper.Session.CurrentOperatorRow; } set { DalvoTra.Helper.Session.CurrentOperatorRow = value; } }

            /// <summary>
            /// Get/set the short date format
            /// </summary>
            public static string DateShortFormat { get { return DalvoTra.Helper.Session.DateShortFormat; } set { DalvoTra.Helper.Session.DateShortFormat = value; } }

            /// <summary>
            /// Get/set the date time format
            /// </summary>
            public static string DateTimeFormat { get { return DalvoTra.Helper.Session.DateTimeFormat; } set { DalvoTra.Helper.Session.DateTimeFormat = value; } }

            /// <summary>
            /// Get/set round by settings
            /// </summary>
            public static int RoundBy { get { return DalvoTra.Helper.Session.RoundBy; } set { DalvoTra.Helper.Session.RoundBy = value; } }

        }

        /// <summary>
        /// All the shortcuts for media
        /// </summary>
        public class Media
        {
            /// <summary>
            /// Get/set the back color of a focused control
            /// </summary>
            public static Color ColorFocusBack { get { return EvriLix.Helper.Session.ColorFocusBack; } set { EvriLix.Helper.Session.ColorFocusBack = value; } }
            /// <summary>
            /// Get/set the fore color of a focused control
            /// </summary>
            public static Color ColorFocusFore { get { return EvriLix.Helper.Session.ColorFocusFore; } set { EvriLix.Helper.Session.ColorFocusFore = value; } }

            /// <summary>
            /// Get/set the back color of a label
            /// </summary>
            public static Color ColorLabelBack { get { return EvriLix.Helper.Session.ColorLabelBack; } set { EvriLix.Helper.Session.ColorLabelBack = value; } }
            /// <summary>
            /// Get/set the fore color of a label
            /// </summary>
            public static Color ColorLabelFore { get { return EvriLix.Helper.Session.ColorLabelFore; } set { EvriLix.Helper.Session.ColorLabelFore = value; } }

            /// <summary>
            /// Get/set the back color of a textbox
            /// </summary>
            public static Color ColorTextBack { get { return EvriLix.Helper.Session.ColorTextBack; } set { EvriLix.Helper.Session.ColorTextBack = value; } }
            /// <summary>
            /// Get/set the fore color of a textbox
            /// </summary>
            public static Color ColorTextFore { get { return EvriLix.Helper.Session.ColorTextFore; } set { EvriLix.Helper.Session.ColorTextFore = value; } }

            /// <summary>
            /// Get/set the back color of a button
            /// </summary>
            public static Color ColorButtonBack { get { return EvriLix.Helper.Session.ColorButtonBack; } set { EvriLix.Helper.Session.ColorButtonBack = value; } }
            /// <summary>
            /// Get/set the fore color of a button
            /// </summary>
            public static Color ColorButtonFore { get { return EvriLix.Helper.Session.ColorButtonFore; } set { EvriLix.Helper.Session.ColorButtonFore = value; } }

            /// <summary>
            /// Get/set the back color of a list
            /// </summary>
            public static Color ColorListBack { get { return EvriLix.Helper.Session.ColorListBack; } set { EvriLix.Helper.Session.ColorListBack = value; } }
            /// <summary>
            /// Get/set the back color of a list item
            /// </summary>
            public static Color ColorListItemBack { get { return EvriLix.Helper.Session.ColorListItemBack; } set { EvriLix.Helper.Session.ColorListItemBack = value; } }
            /// <summary>
            /// Get/set the fore color of a listtitle
            /// </summary>
            public static Color ColorListTitleFore { get { return EvriLix.Helper.Session.ColorListTitleFore; } set { EvriLix.Helper.Session.ColorListTitleFore = value; } }
            /// <summary>
            /// Get/set the fore color of a list description
            /// </summary>
            public static Color ColorListDescriptionFore { get { return EvriLix.Helper.Session.ColorListDescriptionFore; } set { EvriLix.Helper.Session.ColorListDescriptionFore = value; } }
            /// <summary>
            /// Get/set the title color of a list
            /// </summary>
            public static Color ColorListTitle { get { return EvriLix.Helper.Session.ColorListTitle; } set { EvriLix.Helper.Session.ColorListTitle = value; } }
            /// <summary>
            /// Get/set the marker color of a list
            /// </summary>
            public static Color ColorListMarker { get { return EvriLix.Helper.Session.ColorListMarker; } set { EvriLix.Helper.Session.ColorListMarker = value; } }
            /// <summary>
            /// Get/set the total color of a list
            /// </summary>
            public static Color ColorListTotal { get { return EvriLix.Helper.Session.ColorListTotal; } set { EvriLix.Helper.Session.ColorListTotal = value; } }

            /// <summary>
            /// Get/set the good color
            /// </summary>
            public static Color ColorGood { get { return EvriLix.Helper.Session.ColorGood; } set { EvriLix.Helper.Session.ColorGood = value; } }
            /// <summary>
            /// Get/set the good light color
            /// </summary>
            public static Color ColorGoodLight { get { return EvriLix.Helper.Session.ColorGoodLight; } set { EvriLix.Helper.Session.ColorGoodLight = value; } }
            /// <summary>
            /// Get/set the bad color
            /// </summary>
            public static Color ColorBad { get { return EvriLix.Helper.Session.ColorBad; } set { EvriLix.Helper.Session.ColorBad = value; } }
            /// <summary>
            /// Get/set the bad light color
            /// </summary>
            public static Color ColorBadLight { get { return EvriLix.Helper.Session.ColorBadLight; } set { EvriLix.Helper.Session.ColorBadLight = value; } }

            /// <summary>
            /// Get/set the list title font
            /// </summary>
            public static Font FontListTitle { get { return EvriLix.Helper.Session.FontListTitle; } set { EvriLix.Helper.Session.FontListTitle = value; } }
            /// <summary>
            /// Get/set the list description font
            /// </summary>
            public static Font FontListDescription { get { return EvriLix.Helper.Session.FontListDescription; } set { EvriLix.Helper.Session.FontListDescription = value; } }

            /// <summary>
            /// Returns a small sized image
            /// </summary>
            /// <param name="key">Key of the image</param>
            /// <returns>Small sized image</returns>
            public static Image Image(string key)
            {
                return EvriLix.Helper.Session.Image(key);
            }

            /// <summary>
            /// Returns a large sized image
            /// </summary>
            /// <param name="key">Key of the image</param>
            /// <returns>Large sized image</returns>
            public static Image ImageLarge(string key)
            {
                return EvriLix.Helper.Session.ImageLarge(key);
            }

        }

    }
}
