/*
 * Static session state: a lazily created list of CustomMenu entries, a lazily created Keyboard,
 * and a screen orientation that is computed on every read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElveVio.Helper;
using System.Drawing;
using System.Linq;

namespace TControl.Helper
{
    public class Session
    {
        private static List<CustomMenu> menus;

        public static List<CustomMenu> Menus
        {
            get
            {
                if (menus == null)
                {
                    menus = new List<CustomMenu>();
                }
                return Session.menus;
            }
            set { Session.menus = value; }
        }

        public static void RemoveMenu(Guid guid)
        {
            // Selects menus whose Guid equals the given one; with no match nothing happens,
            // otherwise only the first match is removed.
            IEnumerable<CustomMenu> newMenus = from menu in Menus where menu.Guid.Equals(guid) select menu;
            if (newMenus.Count() <= 0)
            {
                return;
            }
            Menus.Remove(newMenus.First());
        }
        private static Keyboard keyBoard;

        public static Keyboard KeyBoard
        {
            get
            {
                // Created on first read, and recreated if null was assigned, so the getter never
                // returns null.
                if (keyBoard == null)
                {
                    keyBoard = new Keyboard();
                }
                return Session.keyBoard;
            }
            set { Session.keyBoard = value; }
        }

        public static eOrientation Orientation
        {
            get
            {
                Rectangle rect=Screen.PrimaryScreen.Bounds;
                // Width greater than height means landscape, as with 320x240; a square screen such
                // as 240x240 counts as portrait.
                if (rect.Width > rect.Height)
                {
                    return eOrientation.Landscape;
                }
                return eOrientation.Portrait;
            }
        }
    }
}
