/*
 * A report menu form that holds one date range and passes it to the report screens it opens. At
 * runtime the constructor sets images and translated captions, then sets a default range through
 * the RangeResponse property, which also writes the range label. Chart, statistics and estimation
 * items each create a report form, route its open and close requests through this form's handlers
 * and give it the current range. The range item opens a Range editor started from the current
 * range; its CastRefresh reply goes to RangeIsModified, which sets the property again and
 * refreshes the label.
 */
using static AutoExpense.Helper.Shortcut;
using System;
using System.Windows.Forms;
using TControl;
using ElveVio;

namespace AutoExpense.Report
{
    public class Main : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// Set it through RangeResponse so that rangeLabel stays in step with it.
        /// </summary>
        private RangeResponse rangeResponse;
        private System.ComponentModel.IContainer components;
        private TControl.MenuItem chartMenuItem;
        private TControl.MenuItem statisticsMenuItem;
        private TControl.MenuItem rangePeriodMenuItem;
        private TControl.Label rangeLabel;
        private TControl.MenuItem estimationMenuItem;

        public Main()
        {
            this.InitializeComponent();
            if (Data.IsRuntime)
            {
                this.PerformDesign();
                this.PerformTranslation();
                // Default range is the three full months before this one plus the current month.
                // For a date in May: 1 February 00:00:00 to 31 May 23:59:59. The end is found by
                // stepping to the 1st of next month and back one day, so it also works for short
                // months.
                this.RangeResponse = new RangeResponse(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1, 0, 0, 0).AddMonths(-3), new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1, 23, 59, 59).AddMonths(1).AddDays(-1.0), Range.eRangeType.Month);
            }
        }


        public RangeResponse RangeResponse
        {
            get
            {
                return this.rangeResponse;
            }
            // A null value clears the field but leaves the label showing the previous range.
            set
            {
                this.rangeResponse = value;
                if (value != null)
                {
                    try
                    {
                        // The label has three lines: "StartingWith: start;", "EndingWith: end" and
                        // the range type. The type is translated by its enum name, for example
                        // Month becomes Translate("Month").
                        this.rangeLabel.Text = string.Format("{0}: {1};\r\n{2}: {3}\r\n{4}", new object[] { Data.Database.Tables.Translation.Translate("StartingWith"), value.Start.ToString(Data.DateTimeFormat), Data.Database.Tables.Translation.Translate("EndingWith"), value.End.ToString(Data.DateTimeFormat), Data.Database.Tables.Translation.Translate(value.Type.ToString()) });
                    }
                    catch (Exception exception)
                    {
                        throw exception;
                    }
                }
            }
        }

        private void PerformDesign()
        {
            this.rangePeriodMenuItem.MenuImage = Media.Image("Time");
            this.statisticsMenuItem.MenuImage = Media.Image("Statistic");
            this.estimationMenuItem.MenuImage = Media.Image("Estimation");
            this.chartMenuItem.MenuImage = Media.Image("Chart");
        }

        /// <summary>
        /// The payload must be a RangeResponse, or the cast throws.
        /// </summary>
        private void RangeIsModified(object source)
        {
            this.RangeResponse = (RangeResponse)source;
        }

        private void chartMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Each click creates a new report form. It receives the range only once, so later
            // changes to this form's range do not reach report forms that are already open.
            ChartMain main = new ChartMain();
            main.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
            main.CastOpen += this.CastOpen;
            main.CastClose += this.CastClose;
            // Only the chart form gets the context-menu handler; the statistics and estimation
            // forms do not.
            main.CastContextMenu += this.CastContextMenu;
            main.RangeResponse = this.RangeResponse;
            this.CastOpen(main);
            Cursor.Current = Cursors.Default;
        }

        private void statisticsMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            StatisticMain main = new StatisticMain();
            main.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
            main.CastOpen += this.CastOpen;
            main.CastClose += this.CastClose;
            main.RangeResponse = this.RangeResponse;
            this.CastOpen(main);
            Cursor.Current = Cursors.Default;
        }

        private void estimationMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            EstimationMain main = new EstimationMain();
            main.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
            main.CastOpen += this.CastOpen;
            main.CastClose += this.CastClose;
            main.RangeResponse = this.RangeResponse;
            this.CastOpen(main);
            Cursor.Current = Cursors.Default;
        }

        private void rangePeriodMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The editor starts from the current range, uses Cancel and OK as its left and right
            // captions, and returns its result through CastRefresh.
            Range range = new Range(this.RangeResponse);
            range.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            range.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
            range.CastClose += this.CastClose;
            range.CastOpen += this.CastOpen;
            range.CastRefresh += new dvGeneralEvent(this.RangeIsModified);
            this.CastOpen(range);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Closes the menu through the opener's CastClose handler. RightMenu has nothing to do
        /// here.
        /// </summary>
        public void LeftMenu()
        {
            this.CastClose(this);
        }

        public void RightMenu()
        {
        }

        public void PerformTranslation()
        {
            // Runtime texts replace the designer placeholders set in InitializeComponent.
            if (Data.IsRuntime)
            {
                this.Text = Data.Database.Tables.Translation.Translate("Report");
                this.chartMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Chart");
                this.statisticsMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Statistics");
                this.estimationMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Estimation");
                this.rangePeriodMenuItem.MenuText = Data.Database.Tables.Translation.Translate("RangePeriod");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Items stack by Y position: charts at 53, statistics at 83, estimations at 113, range at
        /// 143, then the range label at 173 with a height of 70 for its three lines.
        /// </summary>
        private void InitializeComponent()
        {
            this.chartMenuItem = new TControl.MenuItem();
            this.statisticsMenuItem = new TControl.MenuItem();
            this.rangePeriodMenuItem = new TControl.MenuItem();
            this.rangeLabel = new TControl.Label();
            this.estimationMenuItem = new TControl.MenuItem();
            this.SuspendLayout();
            // chartMenuItem
            this.chartMenuItem.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chartMenuItem.Location = new System.Drawing.Point(3, 53);
            this.chartMenuItem.MenuImage = null;
            this.chartMenuItem.MenuText = "Charts";
            this.chartMenuItem.Name = "chartMenuItem";
            this.chartMenuItem.Size = new System.Drawing.Size(234, 28);
            this.chartMenuItem.Click += new System.EventHandler(this.chartMenuItem_Click);
            // statisticsMenuItem
            this.statisticsMenuItem.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.statisticsMenuItem.Location = new System.Drawing.Point(3, 83);
            this.statisticsMenuItem.MenuImage = null;
            this.statisticsMenuItem.MenuText = "Statistics";
            this.statisticsMenuItem.Name = "statisticsMenuItem";
            this.statisticsMenuItem.Size = new System.Drawing.Size(234, 28);
            this.statisticsMenuItem.Click += new System.EventHandler(this.statisticsMenuItem_Click);
            // rangePeriodMenuItem
            this.rangePeriodMenuItem.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rangePeriodMenuItem.Location = new System.Drawing.Point(3, 143);
            this.rangePeriodMenuItem.MenuImage = null;
            this.rangePeriodMenuItem.MenuText = "RangePeriod";
            this.rangePeriodMenuItem.Name = "rangePeriodMenuItem";
            this.rangePeriodMenuItem.Size = new System.Drawing.Size(234, 28);
            this.rangePeriodMenuItem.Click += new System.EventHandler(this.rangePeriodMenuItem_Click);
            // rangeLabel
            this.rangeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rangeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.rangeLabel.ForeColor = System.Drawing.Color.White;
            this.rangeLabel.Location = new System.Drawing.Point(3, 173);
            this.rangeLabel.Name = "rangeLabel";
            this.rangeLabel.Size = new System.Drawing.Size(234, 70);
            this.rangeLabel.Text = "RangePeriod";
            this.rangeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // estimationMenuItem
            this.estimationMenuItem.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.estimationMenuItem.Location = new System.Drawing.Point(3, 113);
            this.estimationMenuItem.MenuImage = null;
            this.estimationMenuItem.MenuText = "Estimations";
            this.estimationMenuItem.Name = "estimationMenuItem";
            this.estimationMenuItem.Size = new System.Drawing.Size(234, 28);
            this.estimationMenuItem.Click += new System.EventHandler(this.estimationMenuItem_Click);
            // Main
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.estimationMenuItem);
            this.Controls.Add(this.rangeLabel);
            this.Controls.Add(this.rangePeriodMenuItem);
            this.Controls.Add(this.statisticsMenuItem);
            this.Controls.Add(this.chartMenuItem);
            this.Name = "Main";
            this.Controls.SetChildIndex(this.chartMenuItem, 0);
            this.Controls.SetChildIndex(this.statisticsMenuItem, 0);
            this.Controls.SetChildIndex(this.rangePeriodMenuItem, 0);
            this.Controls.SetChildIndex(this.rangeLabel, 0);
            this.Controls.SetChildIndex(this.estimationMenuItem, 0);
            this.ResumeLayout(false);
        }
    }
}
