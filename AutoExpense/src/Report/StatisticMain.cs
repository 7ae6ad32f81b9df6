/*
 * A statistics menu with two entries, fuel and service. The constructor builds the menu items, and
 * at runtime it then sets their icons and translated text. Each click builds a Statistics form
 * from the stored RangeResponse and chains that form's CastOpen and CastClose events to this
 * form's own. It then opens the form and loads the matching chart. The RangeResponse property has
 * to be set before the user picks an entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;
using ElveVio;
using TControl;

namespace AutoExpense.Report
{
    /// <summary>
    /// Statistics menu; each entry opens a Statistics form for the RangeResponse set on this form.
    /// </summary>
    public class StatisticMain : TControl.DefaultForm, TControl.InterfaceForm
    {
        private System.ComponentModel.IContainer components;
        private TControl.MenuItem fuelMenuItem;
        private TControl.MenuItem serviceMenuItem;
        /// <summary>
        /// Backing field for RangeResponse; it stays null until a caller assigns the property.
        /// </summary>
        private RangeResponse rangeResponse;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.fuelMenuItem = new TControl.MenuItem();
            this.serviceMenuItem = new TControl.MenuItem();
            this.SuspendLayout();
            // 
            // fuelMenuItem
            // 
            this.fuelMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fuelMenuItem.Location = new System.Drawing.Point(3, 99);
            this.fuelMenuItem.MenuImage = null;
            this.fuelMenuItem.MenuText = "Fuel";
            this.fuelMenuItem.Name = "fuelMenuItem";
            this.fuelMenuItem.Size = new System.Drawing.Size(234, 32);
            this.fuelMenuItem.Click += new System.EventHandler(this.fuelMenuItem_Click);
            // 
            // serviceMenuItem
            // 
            this.serviceMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.serviceMenuItem.Location = new System.Drawing.Point(3, 137);
            this.serviceMenuItem.MenuImage = null;
            this.serviceMenuItem.MenuText = "Service";
            this.serviceMenuItem.Name = "serviceMenuItem";
            this.serviceMenuItem.Size = new System.Drawing.Size(234, 32);
            this.serviceMenuItem.Click += new System.EventHandler(this.serviceMenuItem_Click);
            // 
            // StatisticMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.serviceMenuItem);
            this.Controls.Add(this.fuelMenuItem);
            this.Name = "StatisticMain";
            this.Controls.SetChildIndex(this.fuelMenuItem, 0);
            this.Controls.SetChildIndex(this.serviceMenuItem, 0);
            this.ResumeLayout(false);

        }
        public StatisticMain()
        {
            // This must run first, because PerformDesign and PerformTranslation write to the menu
            // items it creates, and those fields are null before it.
            InitializeComponent();

            if (Shortcut.Data.IsRuntime == true)
            {
                this.PerformDesign();
                this.PerformTranslation();
            }
        }
        /// <summary>
        /// Set by the caller before an entry is clicked; it is passed unchanged to each Statistics
        /// form, and the shown code never checks it for null.
        /// </summary>
        public RangeResponse RangeResponse
        {
            get { return this.rangeResponse; }
            set { this.rangeResponse = value; }
        }
        /// <summary>
        /// The left soft key closes this menu by raising CastClose with itself, so whoever handles
        /// that event removes the form.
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
            // Also called from the constructor only at runtime, so this guard matters only for
            // outside callers.
            if (Shortcut.Data.IsRuntime == false)
                return;

            // With translations A for "Menu" and B for "Statistic", the caption reads "A: B".
            this.Text = String.Format("{0}: {1}",
                            Shortcut.Data.Database.Tables.Translation.Translate("Menu"),
                            Shortcut.Data.Database.Tables.Translation.Translate("Statistic"));

            this.fuelMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate("Fuel");
            this.serviceMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate("Service");
        }
        /// <summary>
        /// The form is opened before InitFuel runs, so the chart loads while it is already shown,
        /// under the wait cursor. An empty right soft key leaves only Exit.
        /// </summary>
        private void fuelMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Each click builds a new Statistics form, so repeated clicks open separate instances
            // that share the same RangeResponse.
            AutoExpense.Report.Statistics statistics = new AutoExpense.Report.Statistics(this.RangeResponse);
            statistics.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            statistics.CustomMenu.Right = String.Empty;
            // With these handlers chained, forms that the statistics screen opens or closes also
            // reach this form's handlers.
            statistics.CastClose += this.CastClose;
            statistics.CastOpen += this.CastOpen;
            this.CastOpen(statistics);
            statistics.InitFuel();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Same flow as the fuel entry, but InitService loads the servicing chart instead.
        /// </summary>
        private void serviceMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AutoExpense.Report.Statistics statistics = new AutoExpense.Report.Statistics(this.RangeResponse);
            statistics.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            statistics.CustomMenu.Right = String.Empty;
            statistics.CastClose += this.CastClose;
            statistics.CastOpen += this.CastOpen;
            this.CastOpen(statistics);
            statistics.InitService();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Sets only the icons, and runs only from the runtime branch of the constructor, where
        /// Shortcut.Media can be used.
        /// </summary>
        private void PerformDesign()
        {
            this.fuelMenuItem.MenuImage = Shortcut.Media.Image("Fuel");
            this.serviceMenuItem.MenuImage = Shortcut.Media.Image("Service");
        }
    }
}
