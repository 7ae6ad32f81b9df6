/*
 * Check box that takes its background and text colours from Media's label colours when
 * constructed.
 */
#region

using System.Windows.Forms;
using static TControl.Helper.Shortcut;

#endregion

namespace TControl
{
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public CheckBox()
        {
            BackColor = Media.ColorLabelBack;
            ForeColor = Media.ColorLabelFore;
        }
    }
}
