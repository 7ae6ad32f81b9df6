/*
 * A radio button that takes its background and foreground colours from Shortcut.Media when it is
 * constructed.
 */
using TControl;
using TControl.Helper;

namespace TControl
{
    public class RadioButton:System.Windows.Forms.RadioButton
    {
        public RadioButton()
        {
            BackColor = Shortcut.Media.ColorLabelBack;
            ForeColor = Shortcut.Media.ColorLabelFore;
        }
    }
}
