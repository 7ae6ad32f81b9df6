using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoExpense
{
    public class SplashScreen : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Image torralixImage = Helper.Shortcut.Media.Image("Torralix");
        private Image carImage = Helper.Shortcut.Media.ImageLarge("Car");

        private SizeF sizeTitle, sizeDescription;

        private Font fontTitle = new Font("Verdana", 10, FontStyle.Bold);
        private Font fontDescription = new Font("Verdana", 8, FontStyle.Regular);

        private SolidBrush brushText = new SolidBrush(Helper.Shortcut.Media.ColorLabelFore);
        private SolidBrush brushBackground = new SolidBrush(Helper.Shortcut.Media.ColorListBack);
        private SolidBrush brushProgress = new SolidBrush(Color.LightGreen);

        private Pen borderProgressPen = new Pen(Color.White);

        private StringFormat titleStringFormat, descriptionStringFormat;

        private Rectangle rectImage;
        private RectangleF rectCopyright;
        private RectangleF rectAuthor;
        private RectangleF rectSite;
        private RectangleF rectEmail;
        private RectangleF rectPhone;

        private RectangleF rectTitle;
        private Rectangle rectProgress;
        private RectangleF rectDescription;

        public decimal percentage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        public SplashScreen()
        {
            titleStringFormat = new StringFormat();
            titleStringFormat.Alignment = StringAlignment.Center;
            titleStringFormat.LineAlignment = StringAlignment.Center;

            descriptionStringFormat = new StringFormat();
            descriptionStringFormat.Alignment = StringAlignment.Near;
            descriptionStringFormat.LineAlignment = StringAlignment.Center;


            Graphics graphics = CreateGraphics();

            sizeTitle = graphics.MeasureString("Test",fontTitle);
            sizeDescription = graphics.MeasureString("Test",fontDescription);

            rectPhone = new RectangleF(0, Bounds.Height / 2 + sizeDescription.Height - sizeDescription.Height,
                Bounds.Width, sizeDescription.Height);

            rectSite = new RectangleF(0, rectPhone.Top - sizeDescription.Height,
                Bounds.Width, sizeDescription.Height);

            rectEmail = new RectangleF(0, rectSite.Top - rectSite.Height,
                Bounds.Width, sizeDescription.Height);            
            
            rectAuthor = new RectangleF(0, rectEmail.Top - sizeTitle.Height,
                Bounds.Width, sizeTitle.Height);

            rectCopyright = new RectangleF(0, rectAuthor.Top - sizeTitle.Height,
               Bounds.Width, sizeTitle.Height);

            rectImage = new Rectangle(0, Convert.ToInt32(rectCopyright.Top) - torralixImage.Height,Bounds.Width,torralixImage.Height);

            rectTitle = new RectangleF(1, Bounds.Height/2 + sizeTitle.Height,
                (Bounds.Width - 2), sizeTitle.Height * 3);

            rectProgress = new Rectangle(0, Convert.ToInt32(rectTitle.Top + rectTitle.Height), Bounds.Width, 20);

            rectDescription = new RectangleF(0, rectProgress.Top + rectProgress.Height + 1,
                Bounds.Width, sizeDescription.Height);

            InitializeComponent();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            rectPhone = new RectangleF(0, Bounds.Height / 2 + sizeDescription.Height - sizeDescription.Height,
                Bounds.Width, sizeDescription.Height);

            rectSite = new RectangleF(0, rectPhone.Top - sizeDescription.Height,
                Bounds.Width, sizeDescription.Height);

            rectEmail = new RectangleF(0, rectSite.Top - rectSite.Height,
                Bounds.Width, sizeDescription.Height);

            rectAuthor = new RectangleF(0, rectEmail.Top - sizeTitle.Height,
                Bounds.Width, sizeTitle.Height);

            rectCopyright = new RectangleF(0, rectAuthor.Top - sizeTitle.Height,
               Bounds.Width, sizeTitle.Height);

            rectImage = new Rectangle(0, Convert.ToInt32(rectCopyright.Top) - torralixImage.Height, Bounds.Width, torralixImage.Height);

            rectTitle = new RectangleF(1, Bounds.Height / 2 + sizeTitle.Height,
                (Bounds.Width - 2), sizeTitle.Height * 3);

            rectProgress = new Rectangle(0, Convert.ToInt32(rectTitle.Top + rectTitle.Height), Bounds.Width, 20);

            rectDescription = new RectangleF(0, rectProgress.Top + rectProgress.Height + 1,
                Bounds.Width, sizeDescription.Height);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(brushBackground, ClientRectangle);

            e.Graphics.DrawImage(carImage, Bounds.Width - carImage.Width, -15);

            e.Graphics.DrawImage(torralixImage, Bounds.Width/2 - torralixImage.Width/2, rectImage.Top);

            e.Graphics.DrawString("Copyright Torralix ©  2010", fontTitle, brushText,
                rectCopyright, titleStringFormat);

            e.Graphics.DrawString("Author: Jane Sample", fontTitle, brushText,
                rectAuthor,titleStringFormat);

            if (Helper.Shortcut.Data.Licence == "Final")
            {
                e.Graphics.DrawString("Site: http://www.vendor.example", fontDescription, brushText,
                                      rectSite, titleStringFormat);

                e.Graphics.DrawString("Email: contact@vendor.example", fontDescription, brushText,
                                      rectEmail, titleStringFormat);

                e.Graphics.DrawString("Phone: 00 000 000 000", fontDescription, brushText,
                                      rectPhone, titleStringFormat);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            
        }


        private static string Title = string.Empty;
        private static string Description = string.Empty;

        public void ShowTitle(string title)
        {
            Graphics graphics = CreateGraphics();
            graphics.FillRectangle(brushBackground,
                                   new Rectangle(Convert.ToInt32(rectTitle.Left), Convert.ToInt32(rectTitle.Top),
                                                 Convert.ToInt32(rectTitle.Width), Convert.ToInt32(rectTitle.Height)));
            graphics.DrawString(title, fontTitle, brushText, rectTitle, titleStringFormat);

        }

        public void ShowDescription(string description)
        {
            Graphics graphics = CreateGraphics();
            graphics.FillRectangle(brushBackground,
                                   new Rectangle(Convert.ToInt32(rectDescription.Left), Convert.ToInt32(rectDescription.Top)
                                                 , Convert.ToInt32(rectDescription.Width), Convert.ToInt32(rectDescription.Height)));
            graphics.DrawString(description, fontDescription, brushText, rectDescription, descriptionStringFormat);
        }

        public void ShowProgress(int incrementBy)
        {
            percentage += incrementBy;

            Graphics graphics = CreateGraphics();

            decimal unitWidth = (rectProgress.Width - 2) / 100;

            graphics.FillRectangle(brushBackground,
                                   rectProgress);
            graphics.DrawRectangle(borderProgressPen,
                                   rectProgress);
            graphics.FillRectangle(brushProgress,
                                   new Rectangle(rectProgress.Left + 1, rectProgress.Top + 1,
                                                 Convert.ToInt32(unitWidth * percentage) + 10, rectProgress.Height - 2));

            graphics.DrawString(string.Format("{0}%", percentage), fontDescription, percentage > 50 ? brushBackground : brushText,
                new RectangleF(rectProgress.Left, rectProgress.Top, rectProgress.Width, rectProgress.Height),titleStringFormat);
        }



        #endregion
    }
}
