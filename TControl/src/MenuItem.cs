using System;
using TControl.Helper;
using ElveVio;
using System.Windows.Forms;
using System.Drawing;

namespace TControl
{//Начало пространства имен
    public class MenuItem : System.Windows.Forms.Panel
    {//Начало класса 
        //Свойства
        private System.Windows.Forms.PictureBox pictureBox;//Элемент
        private TControl.Label textLabel;//Элемент
        //Cобытия
        public dvGeneralEvent CastMouseEvent;
        //Конструктор
        public MenuItem()
        {//Начало конструктора 
            //Устанавливаем свойства элемента
            base.Size = new System.Drawing.Size(240, 32);
            // The black back colour shows only where neither the icon nor the label covers the
            // panel.
            BackColor = Color.Black;
            //Создаем основной элемент 
            pictureBox = new System.Windows.Forms.PictureBox();
            Controls.Add(pictureBox);
            this.pictureBox.Size = new System.Drawing.Size(32, 32);
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox.Location = new Point(0, 0);
            pictureBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom);
            //Создаем основной элемент 
            textLabel = new TControl.Label();
            Controls.Add(textLabel);
            // The label takes the width left after the 32-pixel icon; with the default width of
            // 240 it is 208 wide at x 32.
            this.textLabel.Size = new System.Drawing.Size(this.Width - 32, 32);
            this.textLabel.Location = new Point(32, 0);
            // This Font hides the inherited one and routes to the label, so this assignment and
            // the next set the same label font.
            Font = new Font(this.textLabel.Font.Name, 10, FontStyle.Regular);
            this.textLabel.Font = this.Font;
            // The Right anchor lets the label stretch with the panel while the icon keeps its
            // 32-pixel column.
            textLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);
            // A click on the icon or on the label, which between them cover the panel, is raised
            // as the panel's own Click, so screens listening to Click and CastMouseEvent hear it.
            pictureBox.Click += new EventHandler(Part_Click);
            textLabel.Click += new EventHandler(Part_Click);
            //Привязываем события к элементу 
            base.Click += new EventHandler(MenuItem_Click);
        }//Конец конструктора 
        public System.Drawing.Font Font
        {//Начало свойства 
            get
            {
                // The null branch reads the name from the very font it found null, so it never
                // supplies a usable fallback.
                if (textLabel.Font == null)
                    textLabel.Font = new Font(textLabel.Font.Name, 10, FontStyle.Regular);
                return textLabel.Font;
            }
            set { textLabel.Font = value; }
        }//Конец свойства 
        public System.Drawing.Image MenuImage
        {//Начало свойства 
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }//Конец свойства 
        public string MenuText
        {//Начало свойства 
            get { return textLabel.Text; }
            set { textLabel.Text = value; }
        }//Конец свойства 
        /// <summary>
        /// Write-only: bold marks the current entry, regular the rest, always at size 10,
        /// discarding any other size set through Font.
        /// </summary>
        public bool IsCurrent//Текущий пункт меню
        {//Начало свойства 
            set
            {
                switch (value)
                {
                    case true:
                        textLabel.Font = new Font(this.textLabel.Font.Name, 10, FontStyle.Bold);
                        break;
                    case false:
                        textLabel.Font = new Font(this.textLabel.Font.Name, 10, FontStyle.Regular);
                        break;
                }
            }
        }//Конец свойства 
        /// <summary>
        /// Clears the highlight on sibling menu items and then marks this one, so at most one entry
        /// per parent is bold.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {//Начало события 
            // Requires a parent; an item clicked before it is added to a container has no Parent
            // to search.
            foreach (Control c in Parent.Controls)
            {
                // Every other item is cleared, whatever its Name, including the default empty one.
                if (c is TControl.MenuItem && c != this)
                {
                    ((TControl.MenuItem)c).IsCurrent = false;
                }
            }
            this.IsCurrent = true;
            // Listeners are notified only after the highlight has moved, so they see this item as
            // current.
            if (CastMouseEvent != null)
                CastMouseEvent(this);
        }//Конец события 

        private void Part_Click(object sender, EventArgs e)
        {//Начало события 
            this.OnClick(e);
        }//Конец события 

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the base disposes the child controls.
            pictureBox.Click -= new EventHandler(Part_Click);
            textLabel.Click -= new EventHandler(Part_Click);
            base.Click -= new EventHandler(MenuItem_Click);
            base.Dispose(disposing);
        }
    }//Конец класса
}//Конец пространства имен
