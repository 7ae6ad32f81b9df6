/*
 * Text box that takes its background and text colours from Media's text colours when
 * constructed.
 */
#region

using Shortcut = TControl.Helper.Shortcut;

#endregion

namespace TControl
{
    public class TextBox : System.Windows.Forms.TextBox
    {
        public TextBox()
        {
            BackColor = Shortcut.Media.ColorTextBack;
            ForeColor = Shortcut.Media.ColorTextFore;
        }
    }
}
