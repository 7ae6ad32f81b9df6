using System.Windows.Forms;
using TControl.Helper;

namespace TControl
{
    public class Label : System.Windows.Forms.Label
    {//Начало класса 
        //Конструктор
        public Label()
        {
            // Theme colours are read once at construction, so later changes to the session theme
            // do not reach existing labels.
            BackColor = Helper.Shortcut.Media.ColorLabelBack;
            ForeColor = Helper.Shortcut.Media.ColorLabelFore;
        }
    }//Конец класса
}//Конец пространства имен
