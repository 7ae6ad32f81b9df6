/*
 * Holds process-wide static paths and shared state for the app. It exposes the folder of the
 * running assembly and two subfolders under it, each built from that folder, created on disk on
 * first read and cached. It also exposes a keyboard that is stored in TControl.Helper.Session, and
 * a trial-limit warning that opens a message over a form and then closes that form. A path
 * assigned through a setter is returned as is; assigning null or empty makes the next read rebuild
 * it.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using TControl;
using static AutoExpense.Helper.Shortcut;

namespace AutoExpense.Helper
{
    public class Session
    {
        /// <summary>
        /// Cache for FolderSaving; when null or empty, the getter derives the path again and
        /// recreates the folder if needed.
        /// </summary>
        private static string folderSaving;
        private static string folderLicenceKey;
        public static string AppExePath
        {
            get
            {
                // CodeBase is a URI string, so its local path gives the plain folder.
                return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            }
        }

        public static string FolderSaving
        {
            get
            {
                if (String.IsNullOrEmpty(folderSaving))
                {
                    // The result ends with a separator, so callers can append a file name
                    // directly, e.g. "<app folder>\Saving\".
                    folderSaving = String.Format("{0}\\Saving\\", AppExePath);
                    if (!Directory.Exists(folderSaving)) Directory.CreateDirectory(folderSaving);
                }
                return folderSaving;
            }
            set { folderSaving = value; }
        }

        public static string FolderLicenceKey
        {
            get
            {
                if (String.IsNullOrEmpty(folderLicenceKey))
                {
                    folderLicenceKey = String.Format("{0}\\LicenceKey\\", AppExePath);
                    if (!Directory.Exists(folderLicenceKey)) Directory.CreateDirectory(folderLicenceKey);
                }
                return folderLicenceKey;
            }
            set { folderLicenceKey = value; }
        }

        /// <summary>
        /// The source must be a DefaultForm or the cast throws InvalidCastException. The key "Fuel"
        /// gives a limit of 5 and any other key gives 3; that number and the key's translation are
        /// formatted into the warning text.
        /// </summary>
        public static void Limit(object source, string key)
        {
            Cursor.Current = Cursors.Default;
            DefaultForm form = (DefaultForm)source;
            int limit = 5;
            if (key == "Fuel") limit = 5; else if (key == "Service") limit = 3; else limit = 3;
            MessageInput messageInput = new MessageInput(Data.Database.Tables.Translation.Translate("Trial"), String.Format(Data.Database.Tables.Translation.Translate("ReachedLimitTrial"), Data.Database.Tables.Translation.Translate(key), limit), MessageInput.eTypeMessage.Warning);
            messageInput.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
            // The message reuses the form's handlers, so it opens and closes through the same
            // navigation as the form.
            messageInput.CastClose += form.CastClose;
            messageInput.CastOpen += form.CastOpen;
            // The message is opened before the source form is closed.
            form.CastOpen(messageInput);
            form.CastClose(form);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Nothing is stored here: get and set both go to TControl.Helper.Session.KeyBoard, so this
        /// code and TControl share one keyboard instance.
        /// </summary>
        public static TControl.Keyboard KeyBoard
        {
            get
            {
                return TControl.Helper.Session.KeyBoard;
            }
            set
            {
                TControl.Helper.Session.KeyBoard = value;
            }
        }
    }
}
