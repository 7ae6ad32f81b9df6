using System;
using ElveVio;

namespace TControl
{//Начало пространства имен
    /// <summary>
    /// Clicking the image raises the control's own Click, so callers subscribe to Click rather than
    /// to the inner picture box.
    /// </summary>
    public class ImageButton:System.Windows.Forms.UserControl
    {//Начало класса 
        //Свойства
        private System.Windows.Forms.PictureBox pictureBox;//Элемент
        //Cобытия
        public dvGeneralEvent Clicked;
        //Конструктор
        public ImageButton()
        {//Начало конструктора 
            InitializeComponent();
            BackColor = Helper.Shortcut.Media.ColorTextBack;
            //Создаем основной элемент 
            this.pictureBox = new System.Windows.Forms.PictureBox();
            // The picture box copies the back colour at this moment; changing BackColor afterwards
            // leaves the image area unchanged.
            this.pictureBox.BackColor = BackColor;
            this.pictureBox.SizeMode =
                System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // Dock Fill makes the image cover the whole control, so the picture box receives every
            // click and forwards it.
            Controls.Add(pictureBox);
            this.pictureBox.Dock =
                System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Click +=
                new System.EventHandler(pictureBox_Click);

        }//Конец конструктора 
        public System.Drawing.Image Image
        {//Начало свойства 
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }//Конец свойства 
        private void pictureBox_Click(object sender, System.EventArgs e)
        {
            // Forwards the click as this control's own Click event; the Clicked field is never
            // raised here.
            this.OnClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            this.pictureBox.Click -=
                new System.EventHandler(pictureBox_Click);
         }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageButton
            // 
            this.AutoScaleMode =
                System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImageButton";
            this.Size = new System.Drawing.Size(24, 24);
            this.ResumeLayout(false);
        }
        #endregion


    }//Конец класса
}//Конец пространства имен
