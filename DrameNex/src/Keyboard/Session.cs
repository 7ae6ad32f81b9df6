/*
 * Sets up the keyboard profiles held in Helper.Session.KeyboardProfiles. It loads profile files
 * from a Keyboard folder beside the application, can build a Standard profile in code with four
 * layouts, and marks one profile as the default. FolderKeyboard creates that folder on first
 * access, so loading works on a fresh install. SetProfileDefault saves each profile whose default
 * flag it changes. A lazily created FunctionButtons list is also kept here for shared use.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DrameNex.Keyboard
{
    internal class Session
    {
        /// <summary>
        /// Caches the folder path after the first read. A null or empty value makes the next read
        /// build the path again.
        /// </summary>
        private static string folderKeyboard;
        internal static string FolderKeyboard
        {
            get
            {
                if (string.IsNullOrEmpty(folderKeyboard))
                {
                    // The result is AppExePath followed by \Keyboard\, always ending in a
                    // backslash.
                    folderKeyboard = string.Format("{0}\\Keyboard\\", Helper.Session.AppExePath);

                    // Creating the folder here stops Directory.GetFiles from throwing for a
                    // missing folder on first run.
                    if (!Directory.Exists(folderKeyboard))
                    {
                        Directory.CreateDirectory(folderKeyboard);
                    }
                }
                return folderKeyboard;
            }
        }

        internal static void LoadKeyboardProfiles()
        {
            // Reads only top-level .dat files. Each becomes a Profile that is initiated before it
            // is added, and an empty folder adds nothing.
            string[] files = Directory.GetFiles(FolderKeyboard, "*.dat");
            foreach (string file in files)
            {
                Profile profile = new Profile(file);
                profile.Initiate();
                Helper.Session.KeyboardProfiles.Add(profile);
            }
        }

        /// <summary>
        /// Builds the Standard profile in code, adds it to the shared list and makes it the
        /// default.
        /// </summary>
        internal static void InitiateStandardProfile()
        {
            Profile profile = new Profile();

            profile.Name = "Standard";

            string[] letterRow1 = "q,w,e,r,t,y,u,i,o,p".Split(new char[] { ',' });
            string[] letterRow2 = "a,s,d,f,g,h,j,k,l".Split(new char[] { ',' });
            string[] letterRow3 = "z,x,c,v,b,n,m".Split(new char[] { ',' });
            string[] numpadRow1 = "7,8,9,+".Split(new char[] { ',' });
            string[] numpadRow2 = "4,5,6,-".Split(new char[] { ',' });
            string[] numpadRow3 = "1,2,3,*".Split(new char[] { ',' });
            // Split on '#' rather than ',' because the culture's decimal separator can itself be a
            // comma. With a '.' separator the row is 0, ., /.
            string[] numpadRow4 =
                string.Format("0#{0}#/",
                    CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Split(new char[] { '#' });

            string[] specialRow1 = "!,@,#,$,%,^,&,*,(,)".Split(new char[] { ',' });
            string[] specialRow2 = "{,},[,],\",|,_,+".Split(new char[] { ',' });
            // Split on '#' because this row has ',' and '.' as keys. This gives nine keys, ending
            // with a single backslash.
            string[] specialRow3 = "<#>#?#`#~#,#.#/#\\".Split(new char[] { '#' });

            // Profile.SubProfile Upper

            SubProfile spUpper = new SubProfile();
            spUpper.Name = "Upper";
            // Index orders the sub-profiles 0 to 3. Rows matches the number of rows filled below:
            // three for letters and special, four for the numpad.
            spUpper.Index = 0;
            spUpper.Rows = 3;
            profile.AddSubProfile(spUpper);

            // Profile.SubProfile Lower

            SubProfile spLower = new SubProfile();
            spLower.Name = "Lower";
            spLower.Index = 1;
            spLower.Rows = 3;
            profile.AddSubProfile(spLower);

            // Profile.SubProfile Special

            SubProfile spSpecial = new SubProfile();
            spSpecial.Name = "Special";
            spSpecial.Index = 2;
            spSpecial.Rows = 3;
            profile.AddSubProfile(spSpecial);

            // Profile.SubProfile Numpad

            SubProfile spNumpad = new SubProfile();
            spNumpad.Name = "Numpad";
            spNumpad.Index = 3;
            spNumpad.Rows = 4;
            profile.AddSubProfile(spNumpad);

            // Profile.SubProfile Upper/Lower

            for (int index = 0; index < letterRow1.Count(); index++)
            {
                // Each letter gets one button per case at the same row and column. Upper takes the
                // ToUpper form, which follows the current culture.
                spUpper.AddButton(new Button(spUpper.Name, 0, index, letterRow1[index].ToUpper()));
                spLower.AddButton(new Button(spLower.Name, 0, index, letterRow1[index]));
            }

            for (int index = 0; index < letterRow2.Count(); index++)
            {
                spUpper.AddButton(new Button(spUpper.Name, 1, index, letterRow2[index].ToUpper()));
                spLower.AddButton(new Button(spLower.Name, 1, index, letterRow2[index]));
            }

            for (int index = 0; index < letterRow3.Count(); index++)
            {
                spUpper.AddButton(new Button(spUpper.Name, 2, index, letterRow3[index].ToUpper()));
                spLower.AddButton(new Button(spLower.Name, 2, index, letterRow3[index]));
            }

            // Profile.SubProfile Special

            for (int index = 0; index < specialRow1.Count(); index++)
            {
                // The special rows hold 10, 8 and 9 keys, so row lengths differ.
                spSpecial.AddButton(new Button(spSpecial.Name, 0, index, specialRow1[index]));
            }

            for (int index = 0; index < specialRow2.Count(); index++)
            {
                spSpecial.AddButton(new Button(spSpecial.Name, 1, index, specialRow2[index]));
            }

            for (int index = 0; index < specialRow3.Count(); index++)
            {
                spSpecial.AddButton(new Button(spSpecial.Name, 2, index, specialRow3[index]));
            }

            // Profile.SubProfile Numpad

            for (int index = 0; index < numpadRow1.Count(); index++)
            {
                // Each numpad row has four keys, the last being an operator.
                spNumpad.AddButton(new Button(spNumpad.Name, 0, index, numpadRow1[index]));
            }

            for (int index = 0; index < numpadRow2.Count(); index++)
            {
                spNumpad.AddButton(new Button(spNumpad.Name, 1, index, numpadRow2[index]));
            }

            for (int index = 0; index < numpadRow3.Count(); index++)
            {
                spNumpad.AddButton(new Button(spNumpad.Name, 2, index, numpadRow3[index]));
            }

            for (int index = 0; index < numpadRow4.Count(); index++)
            {
                spNumpad.AddButton(new Button(spNumpad.Name, 3, index, numpadRow4[index]));
            }

            // The profile is added to the list first because SetProfileDefault scans that list to
            // clear the flag on every other profile.
            Helper.Session.KeyboardProfiles.Add(profile);

            SetProfileDefault(profile);
        }

        internal static void SetProfileDefault(Profile profile)
        {
            // Saves only when the flag actually changes. An already-default profile still triggers
            // the clearing below.
            if (!profile.IsDefault)
            {
                profile.IsDefault = true;
                profile.Save();
            }

            // Compares by reference, so the chosen profile is skipped. The loop changes only
            // IsDefault, not the list, so enumerating the lazy query stays valid.
            var item = Helper.Session.KeyboardProfiles.Where(profiles => profiles != profile && profiles.IsDefault);

            foreach (var profiles in item)
            {
                profiles.IsDefault = false;
                profiles.Save();
            }
        }

        internal static List<Button> functionButtons;
        /// <summary>
        /// The getter makes an empty list on first read, so the property never returns null.
        /// Setting it to null causes a fresh list on the next read.
        /// </summary>
        internal static List<Button> FunctionButtons
        {
            get
            {
                if (functionButtons == null)
                {
                    functionButtons = new List<Button>();
                }
                return functionButtons;
            }
            set
            { functionButtons = value; }
        }
    }
}
