/*
 * A date field that paints its stored value as text beside a button and, at runtime, opens a
 * DateTimePicker when the button is clicked. The click handler builds a new picker, seeds it with
 * the stored value, gives it translated Cancel and OK labels, hooks its refresh event to
 * ItemSelected, and passes it to CastOpen. ItemSelected writes the chosen value back into the
 * dateTime field. That field is what the DateTime property exposes and what OnPaint formats
 * according to DateDisplay.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElveVio;
using DalvoTra;
using TControl.Helper;
using Shortcut = TControl.Helper.Shortcut;
using EvriLix; 
using DalvoTra.Helper;

namespace TControl
{
    public class DateTimePickerControl : MasterUserControl
    {
        #region declarations

        /// <summary>
        /// Picks the format string in OnPaint: DateShortFormat uses the session's short date
        /// format, and any other value uses the date-and-time format.
        /// </summary>
        public DalvoTra.Helper.Session.eDateDisplay DateDisplay=DalvoTra.Helper.Session.eDateDisplay.DateShortFormat;
        /// <summary>
        /// Starts as the moment the control was constructed; ItemSelected and the DateTime setter
        /// replace it.
        /// </summary>
        System.DateTime dateTime = System.DateTime.Now;
        private ImageButton imageButton;
        private DateTimePicker dateTimePicker;
        #endregion

        #region constructors and destructors
        private System.ComponentModel.IContainer components=null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Detaches the picker's refresh handler so the picker no longer writes into this
                // control.
                dateTimePicker.CastRefresh -= ItemSelected;
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.imageButton = new TControl.ImageButton();
            this.SuspendLayout();
            // 
            // imageButton
            // 
            this.imageButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageButton.Image = null;
            this.imageButton.Location = new System.Drawing.Point(217, -1);
            this.imageButton.Name = "imageButton";
            this.imageButton.Size = new System.Drawing.Size(24, 28);
            this.imageButton.TabIndex = 1;
            this.imageButton.Click += new System.EventHandler(this.imageButton_Click);
            // 
            // DateTimePickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.imageButton);
            this.Name = "DateTimePickerControl";
            this.Size = new System.Drawing.Size(240, 26);
            this.ResumeLayout(false);

        }
        public DateTimePickerControl()
        {
            InitializeComponent();
        }
        #endregion

        #region methods and functions
        public System.DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public Image Image
        {
            get
            {
                return imageButton.Image;
            }
            set
            {
                imageButton.Image = value;
            }
        }
        #endregion

        #region events
        private void imageButton_Click(object sender, System.EventArgs e)
        {
            if (Shortcut.Data.IsRuntime)
            {
                // A new picker is built on every click, so its starting value always matches the
                // current dateTime.
                dateTimePicker = new DateTimePicker();
                dateTimePicker.CastClose += CastClose;
                dateTimePicker.DateTime = dateTime;
                dateTimePicker.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
                dateTimePicker.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("OK");
                dateTimePicker.CastRefresh += new ElveVio.dvGeneralEvent(ItemSelected);
            }
            CastOpen(dateTimePicker);
        }

        void ItemSelected(object source)
        {
            // A null result resets the value to the current time; any other source must be a boxed
            // DateTime or the cast throws.
            if (source == null)
            {
                dateTime = System.DateTime.Now;
            }
            else
            {
                dateTime = (System.DateTime)source;
            }
        }
        #endregion

        #region view methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Background and text are drawn only at runtime; otherwise only base painting runs.
            if (Shortcut.Data.IsRuntime)
            {
                // Fills only the area left of the button; with the default 240-wide control and
                // 24-wide button, that is 216 pixels.
                Rectangle rect = new Rectangle(0, 0, Width - imageButton.Width, Height);
                using (SolidBrush brush = new SolidBrush(Shortcut.Media.ColorTextBack))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }

                using (SolidBrush brush = new SolidBrush(Shortcut.Media.ColorTextFore))
                {
                    e.Graphics.DrawString(dateTime.ToString(DateDisplay == DalvoTra.Helper.Session.eDateDisplay.DateShortFormat ? Shortcut.Data.DateShortFormat : Shortcut.Data.DateTimeFormat), Shortcut.Media.FontComboTitle, brush, new Rectangle(1, 1, Width, Height));
                }
            }
        }
        #endregion
    }
}
