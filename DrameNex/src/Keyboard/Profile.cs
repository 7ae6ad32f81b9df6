/*
 * One keyboard layout, kept in its own settings file. The Setting list is created and loaded on
 * first access and handed to every section. Initiate, Save and all sections and buttons therefore
 * read and write keys in the same file. Save persists that file once, after all sections have
 * written their keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrameNex.Keyboard
{
    public class Profile
    {
        public string Name;
        private string fileProfile;
        public bool IsDefault;
        private Setting.List setting;
        public List<SubProfile> SubProfiles = new List<SubProfile>();

        public Profile()
        {
        }

        public Profile(string fileProfile)
        {
            FileProfile = fileProfile;
        }

        public string FileProfile
        {
            get
            {
                if (string.IsNullOrEmpty(fileProfile))
                {
                    // Without an explicit path, the file is named after the profile:
                    // Session.FolderKeyboard followed by Name and .dat. For example, Name Qwerty
                    // gives Qwerty.dat in that folder.
                    fileProfile = string.Format("{0}{1}.dat", Session.FolderKeyboard, Name);
                }
                return fileProfile;
            }
            set { fileProfile = value; }
        }

        public Setting.List Setting
        {
            get
            {
                if (setting == null)
                {
                    setting = new Setting.List(FileProfile);
                    setting.Load();
                }
                return setting;
            }
            set { setting = value; }
        }

        public void AddSubProfile(SubProfile subProfile)
        {
            subProfile.Setting = this.Setting;
            SubProfiles.Add(subProfile);
        }

        public void Initiate()
        {
            Name = (string)Setting.Read("ProfileName");
            IsDefault = (bool)Setting.Read("IsDefault");
            int subProfileCount = (int)Setting.Read("SubProfileCount");
            for (int subProfileC = 0; subProfileC < subProfileCount; subProfileC++)
            {
                SubProfile subProfile = new SubProfile();
                // Each section gets its index before Load, since its name and row count are keyed
                // by that index.
                subProfile.Index = subProfileC;
                subProfile.Setting = this.Setting;
                subProfile.Load();
                SubProfiles.Add(subProfile);
            }
        }

        public void Save()
        {
            Setting.Write("ProfileName", Name);
            Setting.Write("SubProfileCount", SubProfiles.Count());
            Setting.Write("IsDefault", IsDefault);
            for (int subProfileC = 0; subProfileC < SubProfiles.Count; subProfileC++)
            {
                SubProfiles[subProfileC].Save(setting);
            }
            Setting.Save();
        }

        public void SetDefault()
        {
            // Only the stored flag is set and saved; the IsDefault field of this instance is left
            // unchanged.
            Setting.Write("IsDefault", true);
            Setting.Save();
        }
    }
}
