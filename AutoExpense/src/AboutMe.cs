/*
 * Draws an about screen by hand: a background fill, two images and centered text rows, with the
 * last three rows drawn only when the licence value equals "Final". The text rows are stacked
 * upward from just above the form's mid-height, each one line of its font tall. The constructor
 * computes them once at runtime, and every resize computes them again from the current bounds. A
 * menu item opens a licence form whose open and close requests are forwarded through this form's
 * own events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using ElveVio;
using TControl;
using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;
using System.ComponentModel;

namespace AutoExpense
{
    public class AboutMe : TControl.DefaultForm, TControl.InterfaceForm
    {
        /// <summary>
        /// Line height in the title font, measured once in the constructor and used as the height
        /// of the two upper rows; outside runtime it is never measured and stays zero.
        /// </summary>
        private SizeF sizeTitle;
        private SizeF sizeDescription;
        private StringFormat titleStringFormat;
        private StringFormat descriptionStringFormat;
        private Image torralixImage = Shortcut.Media.Image("Torralix");
        private Image carImage = Shortcut.Media.ImageLarge("Car");
        private Rectangle rectImage;
        private Font fontTitle = new Font("Verdana", 10, FontStyle.Bold);
        private Font fontDescription = new Font("Verdana", 8, FontStyle.Regular);
        private SolidBrush brushText = new SolidBrush(Shortcut.Media.ColorLabelFore);
        private SolidBrush brushBackground = new SolidBrush(Shortcut.Media.ColorListBack);
        private SolidBrush brushProgress = new SolidBrush(Color.LightGreen);
        private RectangleF rectCopyright;
        private RectangleF rectAuthor;
        private RectangleF rectSite;
        private RectangleF rectEmail;
        private RectangleF rectPhone;
        private System.ComponentModel.IContainer components;
        private TControl.MenuItem licenceMenuItem;
        public AboutMe()
        {
            // Translation, measuring and layout run only when IsRuntime is true, so none of the
            // Shortcut data lookups happen otherwise.
            if (Shortcut.Data.IsRuntime == true)
            {
                this.Text = Shortcut.Data.Database.Tables.Translation.Translate("AboutMe");

                this.titleStringFormat = new StringFormat();
                this.titleStringFormat.Alignment = StringAlignment.Center;
                this.titleStringFormat.LineAlignment = StringAlignment.Center;

                this.descriptionStringFormat = new StringFormat();
                this.descriptionStringFormat.Alignment = StringAlignment.Near;
                this.descriptionStringFormat.LineAlignment = StringAlignment.Center;

                // Only the measured heights matter, since every row spans the full form width, so
                // any sample string works; the graphics object is disposed straight after
                // measuring.
                Graphics g = this.CreateGraphics();

                this.sizeTitle = g.MeasureString("Test", this.fontTitle);
                this.sizeDescription = g.MeasureString("Test", this.fontDescription);
                g.Dispose();

                this.rectPhone = new RectangleF(0,
                                                this.Bounds.Height / 2 - 10,
                                                this.Bounds.Width,
                                                this.sizeDescription.Height);

                this.rectEmail = new RectangleF(0,
                                                this.rectPhone.Top - this.sizeDescription.Height,
                                                this.Bounds.Width,
                                                this.sizeDescription.Height);

                this.rectSite = new RectangleF(0,
                                               this.rectEmail.Top - this.sizeDescription.Height,
                                               this.Bounds.Width,
                                               this.sizeDescription.Height);

                this.rectAuthor = new RectangleF(0,
                                                 this.rectSite.Top - this.sizeTitle.Height,
                                                 this.Bounds.Width,
                                                 this.sizeTitle.Height);

                this.rectCopyright = new RectangleF(0,
                                                    this.rectAuthor.Top - this.sizeTitle.Height,
                                                    this.Bounds.Width,
                                                    this.sizeTitle.Height);

                // The image row starts 15 pixels below the phone row's bottom, 178 in the example
                // above; painting uses only its top.
                this.rectImage = new Rectangle(0,
                                               Convert.ToInt32(this.rectPhone.Top + this.rectPhone.Height + 15),
                                               this.Bounds.Width,
                                               this.torralixImage.Height);
            }

            // The menu item exists only after this call, so its translated text and image are set
            // in a second runtime block, replacing the designer's literal text and null image.
            InitializeComponent();

            if (Shortcut.Data.IsRuntime == true)
            {
                this.licenceMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate("Licence");
                this.licenceMenuItem.MenuImage = Shortcut.Media.Image("Report");
            }
        }
        /// <summary>
        /// Asks the host to close this form by raising CastClose with the form itself.
        /// </summary>
        public void LeftMenu()
        {
            this.CastClose(this);
        }
        /// <summary>
        /// Nothing to do here; the translated title and menu text are set once in the constructor.
        /// </summary>
        public void RightMenu()
        {
        }
        public void PerformTranslation()
        {
        }
        /// <summary>
        /// Repeats the constructor's layout with the new bounds, reusing the line heights measured
        /// at construction.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            this.rectPhone = new RectangleF(0,
                                            this.Bounds.Height / 2 - 10,
                                            this.Bounds.Width,
                                            this.sizeDescription.Height);

            this.rectEmail = new RectangleF(0,
                                            this.rectPhone.Top - this.sizeDescription.Height,
                                            this.Bounds.Width,
                                            this.sizeDescription.Height);

            this.rectSite = new RectangleF(0,
                                           this.rectEmail.Top - this.sizeDescription.Height,
                                           this.Bounds.Width,
                                           this.sizeDescription.Height);

            this.rectAuthor = new RectangleF(0,
                                             this.rectSite.Top - this.sizeTitle.Height,
                                             this.Bounds.Width,
                                             this.sizeTitle.Height);

            this.rectCopyright = new RectangleF(0,
                                                this.rectAuthor.Top - this.sizeTitle.Height,
                                                this.Bounds.Width,
                                                this.sizeTitle.Height);

            this.rectImage = new Rectangle(0,
                                           Convert.ToInt32(this.rectPhone.Top + this.rectPhone.Height + 15),
                                           this.Bounds.Width,
                                           this.torralixImage.Height);
        }
        /// <summary>
        /// OnPaint fills the whole client area itself, so the base background erase is skipped.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(this.brushBackground, this.ClientRectangle);

            // The large image goes in the top right corner: x is the form width minus the image
            // width.
            e.Graphics.DrawImage(this.carImage, this.Bounds.Width - this.carImage.Width, 0);
            // The small image is centered horizontally, for example a width of 240 and an image
            // 100 wide give x = 70.
            e.Graphics.DrawImage(this.torralixImage, this.Bounds.Width / 2 - this.torralixImage.Width / 2, this.rectImage.Top);

            e.Graphics.DrawString("Copyright Torralix ©  2010", this.fontTitle, this.brushText, this.rectCopyright, this.titleStringFormat);
            e.Graphics.DrawString("Author: Sam Example", this.fontTitle, this.brushText, this.rectAuthor, this.titleStringFormat);

            // Plain string equality, so it is case-sensitive and any other value, including null,
            // hides the three contact rows.
            if (Shortcut.Data.Licence == "Final")
            {
                e.Graphics.DrawString("Site: http://www.torralix.example", this.fontDescription, this.brushText, this.rectSite, this.titleStringFormat);
                e.Graphics.DrawString("Email: contact@torralix.example", this.fontDescription, this.brushText, this.rectEmail, this.titleStringFormat);
                e.Graphics.DrawString("Phone: 00 000 000 000", this.fontDescription, this.brushText, this.rectPhone, this.titleStringFormat);
            }
        }

        /// <summary>
        /// Opens the licence form and chains its open and close events to this form's handlers,
        /// so the host keeps managing the form stack.
        /// </summary>
        private void licenceMenuItem_Click(object sender, EventArgs e)
        {
            // The wait cursor covers building and opening the licence form, then is reset.
            Cursor.Current = Cursors.WaitCursor;
            Licence licence = new AutoExpense.Licence();
            licence.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("OK");
            licence.CastClose += this.CastClose;
            licence.CastOpen += this.CastOpen;
            // Opening goes through this form's CastOpen, so the host receives the licence form as
            // it would any other.
            CastOpen(licence);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu item is anchored to the bottom, left and right so it stretches with the form
        /// width, and child index 0 puts it in front of the other controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.licenceMenuItem = new TControl.MenuItem();
            this.SuspendLayout();
            // 
            // licenceMenuItem
            // 
            this.licenceMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.licenceMenuItem.Location = new System.Drawing.Point(3, 235);
            this.licenceMenuItem.MenuImage = null;
            this.licenceMenuItem.MenuText = "Licence";
            this.licenceMenuItem.Name = "licenceMenuItem";
            this.licenceMenuItem.Size = new System.Drawing.Size(234, 30);
            this.licenceMenuItem.Click += new System.EventHandler(this.licenceMenuItem_Click);
            // 
            // AboutMe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.licenceMenuItem);
            this.Name = "AboutMe";
            this.Controls.SetChildIndex(this.licenceMenuItem, 0);
            this.ResumeLayout(false);

        }
    }
}
