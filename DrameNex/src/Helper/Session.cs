/*
 * Holds app-wide static state: the executable's folder, a lazily created settings list and the
 * keyboard layout profiles, and decides which profile is current. LoadKeyboardProfiles should run
 * before CurrentKeyboardProfile is read. It fills the list through Keyboard.Session only when the
 * list is empty. If the list is still empty after that, it asks Keyboard.Session for a standard
 * profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DrameNex.Setting;

namespace DrameNex.Helper
{
    public class Session
    {
        public static string AppExePath
        {
            get
            {
                // The plain folder of the executing assembly, taken from its CodeBase URI.
                return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            }
        }

        private static List setting;

        public static List Setting
        {
            get { 
                if(setting == null)
                {
                    setting = new List();
                }
                return setting; 
            }
            set { setting = value; }
        }

        private static List<Keyboard.Profile> keyboardProfiles;

        public static List<Keyboard.Profile> KeyboardProfiles
        {
            get { 
                if(keyboardProfiles == null)
                {
                    keyboardProfiles = new List<Keyboard.Profile>();
                }
                return keyboardProfiles; 
            }
            set { keyboardProfiles = value; }
        }

        public static Keyboard.Profile CurrentKeyboardProfile
        {
            get
            {
                // The first profile flagged IsDefault wins. With none flagged, the first profile
                // in the list is made default, re-read from its file by Initiate and returned. An
                // empty list gives null.
                var defaultProfiles = KeyboardProfiles.Where(profiles => profiles.IsDefault.Equals(true));
                if (defaultProfiles.Count() > 0) return defaultProfiles.First();
                else if (KeyboardProfiles.Count > 0)
                {
                    Keyboard.Session.SetProfileDefault(KeyboardProfiles[0]);
                    KeyboardProfiles[0].Initiate();
                    return KeyboardProfiles[0];
                }
                return null;
            }
        }

        public static void LoadKeyboardProfiles()
        {
            if (KeyboardProfiles.Count <= 0)
            {
                Keyboard.Session.LoadKeyboardProfiles();
            }
            if (keyboardProfiles.Count <= 0)
            {
                Keyboard.Session.InitiateStandardProfile();
            }
        }
    }
}
