using TControl.Helper;

namespace TControl
{//Начало пространства имен
    public class Button:System.Windows.Forms.Button
    {//Начало класса 
        //Свойства
        private bool isTranslated;//Переводить или нет текст
        //Конструктор
        public Button()
        {//Начало конструктора 
            // Theme colours are copied at construction and do not follow later theme changes.
            BackColor = TControl.Helper.Shortcut.Media.ColorButtonBack;
            ForeColor = TControl.Helper.Shortcut.Media.ColorButtonFore;
        }//Конец конструктора 
        public override string Text
        {//Начало свойства 
            set
            {//Начало события 
                // Text is stored unchanged at design time or when translation is turned off;
                // isTranslated is never set, so at runtime every caption is translated.
                if (isTranslated || !TControl.Helper.Shortcut.Data.IsRuntime)
                    base.Text = value;
                else
                {//Начало условия 
                    // Each assignment translates the incoming value, so setting the
                    // already-translated text translates it a second time.
                    base.Text = TControl.Helper.Shortcut.Data.Database.Tables.Translation.Translate(value);
                }//Конец условия 
            }//Конец события 
            get
            {//Начало события 
                return base.Text;
            }//Конец события 
        }//Конец свойства 
    }//Конец класса
}//Конец пространства имен
