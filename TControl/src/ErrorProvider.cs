/*
 * Shows errors as clickable warning icons placed just to the right of the control at fault. All
 * icons are kept in one static list shared by every screen. SetError adds an icon that carries its
 * message in Tag, a click on the icon shows that message in a box, and ClearErrors disposes all
 * icons at once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TControl.Helper;
using Shortcut = TControl.Helper.Shortcut;

namespace TControl
{
    public class ErrorProvider
    {
        /// <summary>
        /// Loaded on the first SetError call and reused for every later icon.
        /// </summary>
        private static Image image=null;
        private static List<PictureBox> errors = new List<PictureBox>();

        public static void ClearErrors()
        {
            while (errors.Count > 0)
            {
                PictureBox picture = errors[0];
                errors.Remove(picture);
                picture.Click -= new System.EventHandler(picture_Click);
                picture.Dispose();
            }
            // Disposing each picture box also removes it from its parent; after that the list is
            // replaced and a garbage collection is forced.
            errors = new List<PictureBox>();
            System.GC.Collect();
        }

        public static void SetError(Control control, string message)
        {
            if (image == null)
            {
                image = Shortcut.Media.Image("Warning");
            }
            // The control must already have a parent, because the icon is added to that parent's
            // Controls.
            Control parent = control.Parent;
            PictureBox picture = new PictureBox();
            picture.Size = image.Size;
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            picture.Image = image;
            parent.Controls.Add(picture);
            // For example, a control at (10, 40) that is 100 wide puts the icon at (111, 40).
            picture.Location = new Point(control.Location.X + control.Width+1, control.Location.Y);
            picture.Click+=new System.EventHandler(picture_Click);
            picture.Tag = message;
            errors.Add(picture);
            picture.BringToFront();
      }

        static void picture_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show(((PictureBox)sender).Tag.ToString(), Shortcut.Data.Database.Tables.Translation.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
    }
}
