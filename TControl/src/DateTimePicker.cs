/*
 * Holds the chosen moment only in six numeric boxes, one per part from year to second, with no
 * separate DateTime field. Each up or down button calls EstablishDate with a one-unit offset. That
 * method reads the boxes through the DateTime property, shifts the value and writes every box
 * back, so parts carry into one another. At runtime the constructor loads the shared arrow images
 * and the translated captions. RightMenu hands the current value to CastRefresh and then closes
 * the form through LeftMenu.
 */
#region

using static TControl.Helper.Shortcut;

#endregion

namespace TControl
{
    public class DateTimePicker : DefaultForm, InterfaceForm
    {
        private System.ComponentModel.IContainer components;
        private ImageButton upDayImageButton;
        private NumericBox dayNumericBox;
        private ImageButton downDayImageButton;
        private ImageButton downMonthImageButton;
        private NumericBox monthNumericBox;
        private ImageButton upMonthImageButton;
        private ImageButton downYearImageButton;
        private NumericBox yearNumericBox;
        private ImageButton upYearImageButton;
        private Label dayLabel;
        private Label monthLabel;
        private Label yearLabel;
        private ImageButton downSecondImageButton;
        private NumericBox secondNumericBox;
        private ImageButton upSecondImageButton;
        private ImageButton downMinuteImageButton;
        private NumericBox minuteNumericBox;
        private ImageButton upMinuteImageButton;
        private ImageButton downHourImageButton;
        private NumericBox hourNumericBox;
        private ImageButton upHourImageButton;
        private Label secondLabel;
        private Label minuteLabel;
        private Label hourLabel;

        /// <summary>
        /// InitializeComponent has to run first, because PerformDesign and PerformTranslation write
        /// to the buttons and labels it creates; if either ran earlier, those fields would still be
        /// null.
        /// </summary>
        public DateTimePicker()
        {
            InitializeComponent();

            // Images and translations are applied only when Data.IsRuntime is true; otherwise the
            // buttons get no image and the labels keep the fixed English captions set in
            // InitializeComponent.
            if (Data.IsRuntime)
            {
                PerformDesign();
                PerformTranslation();
            }
        }

        public System.DateTime DateTime
        {
            get
            {
                // Rebuilds the moment from the boxes on every read; the System.DateTime
                // constructor throws ArgumentOutOfRangeException if the boxes hold an impossible
                // combination, such as day 31 with month 4.
                return new System.DateTime((int) yearNumericBox.Value, (int) monthNumericBox.Value,
                    (int) dayNumericBox.Value, (int) hourNumericBox.Value, (int) minuteNumericBox.Value,
                    (int) secondNumericBox.Value);
            }
            // Only the six parts from Day to Second are stored, so fractions of a second are
            // dropped. A value read back through the getter is therefore truncated to the whole
            // second and has DateTimeKind.Unspecified, because the getter builds it without a
            // kind.
            set
            {
                dayNumericBox.Value = value.Day;
                monthNumericBox.Value = value.Month;
                yearNumericBox.Value = value.Year;
                hourNumericBox.Value = value.Hour;
                minuteNumericBox.Value = value.Minute;
                secondNumericBox.Value = value.Second;
            }
        }

        /// <summary>
        /// Called only from the constructor's runtime branch, so Media.Image is called once for
        /// "Up" and once for "Down".
        /// </summary>
        private void PerformDesign()
        {
                // Each image is loaded once, and the same instance is shared by all six up or all
                // six down buttons.
                upDayImageButton.Image = Media.Image("Up");
                upMonthImageButton.Image = upDayImageButton.Image;
                upYearImageButton.Image = upDayImageButton.Image;
                upHourImageButton.Image = upDayImageButton.Image;
                upMinuteImageButton.Image = upDayImageButton.Image;
                upSecondImageButton.Image = upDayImageButton.Image;
                downDayImageButton.Image = Media.Image("Down");
                downMonthImageButton.Image = downDayImageButton.Image;
                downYearImageButton.Image = downDayImageButton.Image;
                downHourImageButton.Image = downDayImageButton.Image;
                downMinuteImageButton.Image = downDayImageButton.Image;
                downSecondImageButton.Image = downDayImageButton.Image;
        }


        /// <summary>
        /// The arguments are signed offsets in year, month, day, hour, minute, second order, and
        /// each click handler passes exactly one ±1. Reading DateTime first means that an
        /// impossible combination in the boxes throws before any box changes. Stepping past year
        /// 9999 or below year 1 also throws, from the Add calls. AddYears clamps too: 29 February
        /// 2024 plus one year gives 28 February 2025.
        /// </summary>
        private void EstablishDate(int year, int month, int day, int hour, int minute, int second)
        {
            // Offsets are applied to the whole value rather than to one box, so parts carry:
            // 23:59:59 plus one second becomes 00:00:00 of the next day. AddMonths and AddYears
            // clamp the day to the target month's length, so 31 January plus one month gives 28 or
            // 29 February.
            DateTime = DateTime.AddYears(year).AddMonths(month).AddDays(day).AddHours(hour).AddMinutes(minute)
                .AddSeconds(second);
        }

        /// <summary>
        /// The parameter order is year first, unlike the on-screen columns, which run day, month,
        /// year, so the +1 here goes in the third slot.
        /// </summary>
        private void upDayImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, 0, 1, 0, 0, 0);
        }

        private void upMonthImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, 1, 0, 0, 0, 0);
        }

        private void upYearImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(1, 0, 0, 0, 0, 0);
        }

        private void upHourImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, 0, 0, 1, 0, 0);
        }

        private void upMinuteImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, 0, 0, 0, 1, 0);
        }

        private void upSecondImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, 0, 0, 0, 0, 1);
        }

        private void downDayImageButton_Click(object sender, System.EventArgs e)
        {
            // A negative offset steps back the same way, so 1 March minus one day yields the last
            // day of February.
            EstablishDate(0, 0, -1, 0, 0, 0);
        }

        /// <summary>
        /// The clamp does not undo itself: 31 March minus one month is 29 February 2024, and a
        /// later month up gives 29 March, not 31.
        /// </summary>
        private void downMonthImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, -1, 0, 0, 0, 0);
        }

        private void downYearImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(-1, 0, 0, 0, 0, 0);
        }

        private void downHourImageButton_Click(object sender, System.EventArgs e)
        {
            // At hour 0 this rolls back to 23 of the previous day, so the day box, and possibly
            // the month and year boxes, change as well.
            EstablishDate(0, 0, 0, -1, 0, 0);
        }

        private void downMinuteImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, 0, 0, 0, -1, 0);
        }

        private void downSecondImageButton_Click(object sender, System.EventArgs e)
        {
            EstablishDate(0, 0, 0, 0, 0, -1);
        }

        /// <summary>
        /// Closes the form without passing the value to CastRefresh, so whatever is in the boxes is
        /// discarded. RightMenu reuses this method for its own close.
        /// </summary>
        public void LeftMenu()
        {
            CastClose(this);
        }

        public void RightMenu()
        {
            // The current value is passed to CastRefresh before LeftMenu closes the form, and the
            // wait cursor covers both calls.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The DateTime getter runs here. If the boxes hold an impossible date, it throws
            // before LeftMenu runs and before the cursor is reset below.
            CastRefresh(DateTime);
            LeftMenu();
            // The reset comes after the form has closed, so the wait cursor stays up for the whole
            // refresh and close.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Besides the constructor's runtime branch, this can be called again, since it only
        /// reassigns Text on the form and the six labels.
        /// </summary>
        public void PerformTranslation()
        {
            // Overwrites the designer captions with the translations of fixed keys, and the form
            // title uses SelectPeriod.
            Text = Data.Database.Tables.Translation.Translate("SelectPeriod");
            dayLabel.Text = Data.Database.Tables.Translation.Translate("Day");
            monthLabel.Text = Data.Database.Tables.Translation.Translate("Month");
            yearLabel.Text = Data.Database.Tables.Translation.Translate("Year");
            hourLabel.Text = Data.Database.Tables.Translation.Translate("Hour");
            minuteLabel.Text = Data.Database.Tables.Translation.Translate("Minute");
            secondLabel.Text = Data.Database.Tables.Translation.Translate("Second");
        }

        #region "Designer"

        /// <summary>
        /// Standard WinForms disposal pattern. The components container is disposed only on an
        /// explicit Dispose, when disposing is true, and only if it was created. The base form is
        /// disposed in every case.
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
        /// Places the day, month and year columns in the top row and the hour, minute and second
        /// columns beneath. Each column is an up button, its box and a down button, and the tab
        /// order runs left to right within each row. Each SetChildIndex call with 0 moves a control
        /// to the front of the z-order, so the last control moved ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.upDayImageButton = new TControl.ImageButton();
            this.dayNumericBox = new TControl.NumericBox();
            this.downDayImageButton = new TControl.ImageButton();
            this.downMonthImageButton = new TControl.ImageButton();
            this.monthNumericBox = new TControl.NumericBox();
            this.upMonthImageButton = new TControl.ImageButton();
            this.downYearImageButton = new TControl.ImageButton();
            this.yearNumericBox = new TControl.NumericBox();
            this.upYearImageButton = new TControl.ImageButton();
            this.dayLabel = new TControl.Label();
            this.monthLabel = new TControl.Label();
            this.yearLabel = new TControl.Label();
            this.downSecondImageButton = new TControl.ImageButton();
            this.secondNumericBox = new TControl.NumericBox();
            this.upSecondImageButton = new TControl.ImageButton();
            this.downMinuteImageButton = new TControl.ImageButton();
            this.minuteNumericBox = new TControl.NumericBox();
            this.upMinuteImageButton = new TControl.ImageButton();
            this.downHourImageButton = new TControl.ImageButton();
            this.hourNumericBox = new TControl.NumericBox();
            this.upHourImageButton = new TControl.ImageButton();
            this.secondLabel = new TControl.Label();
            this.minuteLabel = new TControl.Label();
            this.hourLabel = new TControl.Label();
            this.SuspendLayout();
            // 
            // upDayImageButton
            // 
            this.upDayImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upDayImageButton.BackColor = System.Drawing.Color.Black;
            this.upDayImageButton.Location = new System.Drawing.Point(24, 66);
            this.upDayImageButton.Name = "upDayImageButton";
            this.upDayImageButton.Size = new System.Drawing.Size(50, 23);
            this.upDayImageButton.TabIndex = 0;
            this.upDayImageButton.Click += new System.EventHandler(this.upDayImageButton_Click);
            // 
            // dayNumericBox
            // 
            this.dayNumericBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dayNumericBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.dayNumericBox.Location = new System.Drawing.Point(24, 90);
            this.dayNumericBox.Name = "dayNumericBox";
            this.dayNumericBox.Size = new System.Drawing.Size(50, 25);
            this.dayNumericBox.TabIndex = 1;
            // 
            // downDayImageButton
            // 
            this.downDayImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downDayImageButton.BackColor = System.Drawing.Color.Black;
            this.downDayImageButton.Location = new System.Drawing.Point(24, 116);
            this.downDayImageButton.Name = "downDayImageButton";
            this.downDayImageButton.Size = new System.Drawing.Size(50, 23);
            this.downDayImageButton.TabIndex = 2;
            this.downDayImageButton.Click += new System.EventHandler(this.downDayImageButton_Click);
            // 
            // downMonthImageButton
            // 
            this.downMonthImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downMonthImageButton.BackColor = System.Drawing.Color.Black;
            this.downMonthImageButton.Location = new System.Drawing.Point(80, 116);
            this.downMonthImageButton.Name = "downMonthImageButton";
            this.downMonthImageButton.Size = new System.Drawing.Size(50, 23);
            this.downMonthImageButton.TabIndex = 5;
            this.downMonthImageButton.Click += new System.EventHandler(this.downMonthImageButton_Click);
            // 
            // monthNumericBox
            // 
            this.monthNumericBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.monthNumericBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.monthNumericBox.Location = new System.Drawing.Point(80, 90);
            this.monthNumericBox.Name = "monthNumericBox";
            this.monthNumericBox.Size = new System.Drawing.Size(50, 25);
            this.monthNumericBox.TabIndex = 4;
            // 
            // upMonthImageButton
            // 
            this.upMonthImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upMonthImageButton.BackColor = System.Drawing.Color.Black;
            this.upMonthImageButton.Location = new System.Drawing.Point(80, 66);
            this.upMonthImageButton.Name = "upMonthImageButton";
            this.upMonthImageButton.Size = new System.Drawing.Size(50, 23);
            this.upMonthImageButton.TabIndex = 3;
            this.upMonthImageButton.Click += new System.EventHandler(this.upMonthImageButton_Click);
            // 
            // downYearImageButton
            // 
            this.downYearImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downYearImageButton.BackColor = System.Drawing.Color.Black;
            this.downYearImageButton.Location = new System.Drawing.Point(136, 116);
            this.downYearImageButton.Name = "downYearImageButton";
            this.downYearImageButton.Size = new System.Drawing.Size(80, 23);
            this.downYearImageButton.TabIndex = 8;
            this.downYearImageButton.Click += new System.EventHandler(this.downYearImageButton_Click);
            // 
            // yearNumericBox
            // 
            this.yearNumericBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.yearNumericBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.yearNumericBox.Location = new System.Drawing.Point(136, 90);
            this.yearNumericBox.Name = "yearNumericBox";
            this.yearNumericBox.Size = new System.Drawing.Size(80, 25);
            this.yearNumericBox.TabIndex = 7;
            // 
            // upYearImageButton
            // 
            this.upYearImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upYearImageButton.BackColor = System.Drawing.Color.Black;
            this.upYearImageButton.Location = new System.Drawing.Point(136, 66);
            this.upYearImageButton.Name = "upYearImageButton";
            this.upYearImageButton.Size = new System.Drawing.Size(80, 23);
            this.upYearImageButton.TabIndex = 6;
            this.upYearImageButton.Click += new System.EventHandler(this.upYearImageButton_Click);
            // 
            // dayLabel
            // 
            this.dayLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dayLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.dayLabel.Location = new System.Drawing.Point(24, 46);
            this.dayLabel.Name = "dayLabel";
            this.dayLabel.Size = new System.Drawing.Size(50, 19);
            this.dayLabel.Text = "Day";
            // 
            // monthLabel
            // 
            this.monthLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.monthLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.monthLabel.Location = new System.Drawing.Point(80, 46);
            this.monthLabel.Name = "monthLabel";
            this.monthLabel.Size = new System.Drawing.Size(50, 19);
            this.monthLabel.Text = "Month";
            // 
            // yearLabel
            // 
            this.yearLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.yearLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.yearLabel.Location = new System.Drawing.Point(136, 46);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(80, 19);
            this.yearLabel.Text = "Year";
            // 
            // downSecondImageButton
            // 
            this.downSecondImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downSecondImageButton.BackColor = System.Drawing.Color.Black;
            this.downSecondImageButton.Location = new System.Drawing.Point(136, 211);
            this.downSecondImageButton.Name = "downSecondImageButton";
            this.downSecondImageButton.Size = new System.Drawing.Size(80, 23);
            this.downSecondImageButton.TabIndex = 22;
            this.downSecondImageButton.Click += new System.EventHandler(this.downSecondImageButton_Click);
            // 
            // secondNumericBox
            // 
            this.secondNumericBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.secondNumericBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.secondNumericBox.Location = new System.Drawing.Point(136, 185);
            this.secondNumericBox.Name = "secondNumericBox";
            this.secondNumericBox.Size = new System.Drawing.Size(80, 25);
            this.secondNumericBox.TabIndex = 21;
            // 
            // upSecondImageButton
            // 
            this.upSecondImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upSecondImageButton.BackColor = System.Drawing.Color.Black;
            this.upSecondImageButton.Location = new System.Drawing.Point(136, 161);
            this.upSecondImageButton.Name = "upSecondImageButton";
            this.upSecondImageButton.Size = new System.Drawing.Size(80, 23);
            this.upSecondImageButton.TabIndex = 20;
            this.upSecondImageButton.Click += new System.EventHandler(this.upSecondImageButton_Click);
            // 
            // downMinuteImageButton
            // 
            this.downMinuteImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downMinuteImageButton.BackColor = System.Drawing.Color.Black;
            this.downMinuteImageButton.Location = new System.Drawing.Point(80, 211);
            this.downMinuteImageButton.Name = "downMinuteImageButton";
            this.downMinuteImageButton.Size = new System.Drawing.Size(50, 23);
            this.downMinuteImageButton.TabIndex = 19;
            this.downMinuteImageButton.Click += new System.EventHandler(this.downMinuteImageButton_Click);
            // 
            // minuteNumericBox
            // 
            this.minuteNumericBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.minuteNumericBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.minuteNumericBox.Location = new System.Drawing.Point(80, 185);
            this.minuteNumericBox.Name = "minuteNumericBox";
            this.minuteNumericBox.Size = new System.Drawing.Size(50, 25);
            this.minuteNumericBox.TabIndex = 18;
            // 
            // upMinuteImageButton
            // 
            this.upMinuteImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upMinuteImageButton.BackColor = System.Drawing.Color.Black;
            this.upMinuteImageButton.Location = new System.Drawing.Point(80, 161);
            this.upMinuteImageButton.Name = "upMinuteImageButton";
            this.upMinuteImageButton.Size = new System.Drawing.Size(50, 23);
            this.upMinuteImageButton.TabIndex = 17;
            this.upMinuteImageButton.Click += new System.EventHandler(this.upMinuteImageButton_Click);
            // 
            // downHourImageButton
            // 
            this.downHourImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.downHourImageButton.BackColor = System.Drawing.Color.Black;
            this.downHourImageButton.Location = new System.Drawing.Point(24, 211);
            this.downHourImageButton.Name = "downHourImageButton";
            this.downHourImageButton.Size = new System.Drawing.Size(50, 23);
            this.downHourImageButton.TabIndex = 16;
            this.downHourImageButton.Click += new System.EventHandler(this.downHourImageButton_Click);
            // 
            // hourNumericBox
            // 
            this.hourNumericBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.hourNumericBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.hourNumericBox.Location = new System.Drawing.Point(24, 185);
            this.hourNumericBox.Name = "hourNumericBox";
            this.hourNumericBox.Size = new System.Drawing.Size(50, 25);
            this.hourNumericBox.TabIndex = 15;
            // 
            // upHourImageButton
            // 
            this.upHourImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upHourImageButton.BackColor = System.Drawing.Color.Black;
            this.upHourImageButton.Location = new System.Drawing.Point(24, 161);
            this.upHourImageButton.Name = "upHourImageButton";
            this.upHourImageButton.Size = new System.Drawing.Size(50, 23);
            this.upHourImageButton.TabIndex = 14;
            this.upHourImageButton.Click += new System.EventHandler(this.upHourImageButton_Click);
            // 
            // secondLabel
            // 
            this.secondLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.secondLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.secondLabel.Location = new System.Drawing.Point(136, 140);
            this.secondLabel.Name = "secondLabel";
            this.secondLabel.Size = new System.Drawing.Size(80, 19);
            this.secondLabel.Text = "Second";
            // 
            // minuteLabel
            // 
            this.minuteLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.minuteLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.minuteLabel.Location = new System.Drawing.Point(80, 140);
            this.minuteLabel.Name = "minuteLabel";
            this.minuteLabel.Size = new System.Drawing.Size(50, 19);
            this.minuteLabel.Text = "Minute";
            // 
            // hourLabel
            // 
            this.hourLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.hourLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.hourLabel.Location = new System.Drawing.Point(24, 140);
            this.hourLabel.Name = "hourLabel";
            this.hourLabel.Size = new System.Drawing.Size(50, 19);
            this.hourLabel.Text = "Hour";
            // 
            // DateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.yearLabel);
            this.Controls.Add(this.secondLabel);
            this.Controls.Add(this.minuteLabel);
            this.Controls.Add(this.hourLabel);
            this.Controls.Add(this.downSecondImageButton);
            this.Controls.Add(this.monthLabel);
            this.Controls.Add(this.secondNumericBox);
            this.Controls.Add(this.upSecondImageButton);
            this.Controls.Add(this.downMinuteImageButton);
            this.Controls.Add(this.minuteNumericBox);
            this.Controls.Add(this.upMinuteImageButton);
            this.Controls.Add(this.downHourImageButton);
            this.Controls.Add(this.hourNumericBox);
            this.Controls.Add(this.upHourImageButton);
            this.Controls.Add(this.dayLabel);
            this.Controls.Add(this.upYearImageButton);
            this.Controls.Add(this.downYearImageButton);
            this.Controls.Add(this.yearNumericBox);
            this.Controls.Add(this.upDayImageButton);
            this.Controls.Add(this.downMonthImageButton);
            this.Controls.Add(this.monthNumericBox);
            this.Controls.Add(this.upMonthImageButton);
            this.Controls.Add(this.downDayImageButton);
            this.Controls.Add(this.dayNumericBox);
            this.Name = "DateTimePicker";
            this.Size = new System.Drawing.Size(240, 280);
            this.Controls.SetChildIndex(this.dayNumericBox, 0);
            this.Controls.SetChildIndex(this.downDayImageButton, 0);
            this.Controls.SetChildIndex(this.upMonthImageButton, 0);
            this.Controls.SetChildIndex(this.monthNumericBox, 0);
            this.Controls.SetChildIndex(this.downMonthImageButton, 0);
            this.Controls.SetChildIndex(this.upDayImageButton, 0);
            this.Controls.SetChildIndex(this.yearNumericBox, 0);
            this.Controls.SetChildIndex(this.downYearImageButton, 0);
            this.Controls.SetChildIndex(this.upYearImageButton, 0);
            this.Controls.SetChildIndex(this.dayLabel, 0);
            this.Controls.SetChildIndex(this.upHourImageButton, 0);
            this.Controls.SetChildIndex(this.hourNumericBox, 0);
            this.Controls.SetChildIndex(this.downHourImageButton, 0);
            this.Controls.SetChildIndex(this.upMinuteImageButton, 0);
            this.Controls.SetChildIndex(this.minuteNumericBox, 0);
            this.Controls.SetChildIndex(this.downMinuteImageButton, 0);
            this.Controls.SetChildIndex(this.upSecondImageButton, 0);
            this.Controls.SetChildIndex(this.secondNumericBox, 0);
            this.Controls.SetChildIndex(this.monthLabel, 0);
            this.Controls.SetChildIndex(this.downSecondImageButton, 0);
            this.Controls.SetChildIndex(this.hourLabel, 0);
            this.Controls.SetChildIndex(this.minuteLabel, 0);
            this.Controls.SetChildIndex(this.secondLabel, 0);
            this.Controls.SetChildIndex(this.yearLabel, 0);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
