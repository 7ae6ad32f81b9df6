/*
 * Hosts a chart control and builds its context menu from the chart's series when a CastContextMenu
 * handler is assigned. The menu holds one checkable item per series, then one item for each
 * aggregate that any series supports, then Show Value and Save. Series items enable or disable
 * their series, aggregate items switch every series to that aggregate and use ResetAgregate to
 * leave only the clicked item checked, and Show Value toggles value labels; each of these
 * re-renders the chart. The series must already be in myChart when the handler is assigned, since
 * the menu is built from them at that moment. Save writes the rendered image as a JPEG into the
 * session's saving folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AutoExpense.Report
{
    using TControl;
    using MenuItem = System.Windows.Forms.MenuItem;
    using JalneBex;
    using ElveVio;
    using static AutoExpense.Helper.Shortcut;

    public class Chart : DefaultForm, InterfaceForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public so callers can load series and settings into the chart before the context menu is
        /// built.
        /// </summary>
        public JalneBex.Chart myChart;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart));
            myChart = new JalneBex.Chart();
            this.SuspendLayout();
            // 
            // myChart
            // 
            this.myChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myChart.Image = null;
            this.myChart.Location = new System.Drawing.Point(0, 14);
            this.myChart.MaxVelocity = 15;
            this.myChart.Name = "myChart";
            this.myChart.ShowValue = false;
            this.myChart.Size = new System.Drawing.Size(240, 254);
            this.myChart.TabIndex = 3;
            // 
            // Chart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myChart);
            this.Name = "Chart";
            this.Controls.SetChildIndex(this.myChart, 0);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Current context menu items; replaced on each non-null assignment of CastContextMenu and
        /// searched by ResetAgregate.
        /// </summary>
        private List<MenuItem> menus = new List<MenuItem>();

        public Chart() 
        {
            InitializeComponent();

            if (Data.IsRuntime)
            {
                PerformTranslation(); 
            }
        }

        /// <summary>
        /// Stored as given and exposed through the RangeResponse property.
        /// </summary>
        private RangeResponse rangeResponse;
        public Chart(RangeResponse rangeResponse)
        {
            InitializeComponent();

            this.rangeResponse = rangeResponse;
            if (Data.IsRuntime)
            {
                PerformTranslation();
            }
        }

        /// <summary>
        /// Hides the base property so that assigning a handler also builds the menu; assigning null
        /// only clears the base handler.
        /// </summary>
        public new dvGeneralEvent CastContextMenu
        {
            get
            {
                return base.CastContextMenu;
            }
            set
            {
                base.CastContextMenu = value;
                if (value == null)
                {
                    return;
                }

                // A fresh list each time, so items from an earlier assignment are dropped.
                menus = new List<MenuItem>();
                MenuItem serieMenuItem;
                foreach (GrafSerie serie in myChart.GrafSeries)
                {
                    // Every series starts enabled; its title is what serieMenuItem_Click later
                    // uses to find the series again.
                    serieMenuItem = new MenuItem();
                    serieMenuItem.Text = serie.Title;
                    serieMenuItem.Checked = true;
                    serieMenuItem.Click += new EventHandler(serieMenuItem_Click);
                    menus.Add(serieMenuItem);
                }

                MenuItem splitterMenuItem = new MenuItem();
                splitterMenuItem.Text = "-";
                menus.Add(splitterMenuItem);

                // Scans all series for supported aggregates, stopping early once all four have
                // been found.
                bool minAppear = false;
                bool maxAppear = false;
                bool avgAppear = false;
                bool totalAppear = false;
                foreach (GrafSerie serie in myChart.GrafSeries)
                {
                    if (serie.Has(GrafSerie.eAgregate.Average))
                    {
                        avgAppear = true;
                    }
                    if (serie.Has(GrafSerie.eAgregate.Max))
                    {
                        maxAppear = true;
                    }
                    if (serie.Has(GrafSerie.eAgregate.Min))
                    {
                        minAppear = true;
                    }
                    if (serie.Has(GrafSerie.eAgregate.Total))
                    {
                        totalAppear = true;
                    }

                    if (minAppear && maxAppear && avgAppear && totalAppear)
                    {
                        break;
                    }
                }

                MenuItem totalMenuItem;
                // Exactly one aggregate item starts checked, the first present in the order Total,
                // Avg, Max, Min; e.g. with only Avg and Min supported, Avg is checked and Min is
                // not.
                if (totalAppear)
                {
                    totalMenuItem = new MenuItem();
                    totalMenuItem.Text = Data.Database.Tables.Translation.Translate("Total");
                    totalMenuItem.Checked = true;
                    totalMenuItem.Click += new EventHandler(totalMenuItem_Click);
                    menus.Add(totalMenuItem);
                }

                MenuItem averageMenuItem;
                if (avgAppear)
                {
                    averageMenuItem = new MenuItem();
                    averageMenuItem.Text = Data.Database.Tables.Translation.Translate("Avg");
                    averageMenuItem.Click += new EventHandler(averageMenuItem_Click);
                    if (!totalAppear)
                    {
                        averageMenuItem.Checked = true;
                    }
                    menus.Add(averageMenuItem);
                }

                MenuItem maximumMenuItem;
                if (maxAppear)
                {
                    maximumMenuItem = new MenuItem();
                    maximumMenuItem.Text = Data.Database.Tables.Translation.Translate("Max");
                    maximumMenuItem.Click += new EventHandler(maxMenuItem_Click);
                    if (!totalAppear && !avgAppear)
                    {
                        maximumMenuItem.Checked = true;
                    }
                    menus.Add(maximumMenuItem);
                }

                MenuItem minimumMenuItem;
                if (minAppear)
                {
                    minimumMenuItem = new MenuItem();
                    minimumMenuItem.Text = Data.Database.Tables.Translation.Translate("Min");
                    minimumMenuItem.Click += new EventHandler(minMenuItem_Click);
                    if (!totalAppear && !avgAppear && !maxAppear)
                    {
                        minimumMenuItem.Checked = true;
                    }
                    menus.Add(minimumMenuItem);
                }

                // The second separator is added only when at least one aggregate item exists,
                // avoiding two separators in a row.
                if (minAppear || maxAppear || avgAppear || totalAppear)
                {
                    splitterMenuItem = new MenuItem();
                    splitterMenuItem.Text = "-";
                    menus.Add(splitterMenuItem);
                }

                MenuItem showValueMenu = new MenuItem();
                // Starts checked: the designer sets ShowValue to false, but ChartMain sets it to
                // true before the chart opens.
                showValueMenu.Checked = true;
                showValueMenu.Text = Data.Database.Tables.Translation.Translate("ShowValue");
                showValueMenu.Click += new EventHandler(showValueMenuItem_Click);
                menus.Add(showValueMenu);

                splitterMenuItem = new MenuItem();
                splitterMenuItem.Text = "-";
                menus.Add(splitterMenuItem);

                MenuItem saveImage = new MenuItem();
                saveImage.Text = Data.Database.Tables.Translation.Translate("Save");
                saveImage.Click += new EventHandler(saveMenuItem_Click);
                menus.Add(saveImage);

                if (Data.IsRuntime)
                {
                    // The handler receives a two-element array: the string "right" and the built
                    // menu items.
                    CastContextMenu(new object[] { "right", menus.ToArray() });
                }
            }
        }

        public RangeResponse RangeResponse
        {
            get
            {
                return this.rangeResponse;
            }
            set
            {
                this.rangeResponse = value;
            }
        }

        #region Context Menu Event
        public void LeftMenu()
        {
            CastClose(this);
        }
        public void RightMenu()
        {
            // Shows the form's context menu at its top-left corner.
            this.ContextMenu.Show(this, new Point(0, 0));
        }
        public void PerformTranslation()
        {
            if (!Data.IsRuntime)
            {
                return;
            }
            this.Text = Data.Database.Tables.Translation.Translate("Chart");
        }
        #endregion

        private void ResetAgregate(string agregate)
        {
            // Items are matched by their translated text, so any item whose text equals one of the
            // four translated aggregate names is included.
            var otherMenus = from items in menus
                         where items.Text.Equals(Data.Database.Tables.Translation.Translate("Min"))
                         || items.Text.Equals(Data.Database.Tables.Translation.Translate("Avg"))
                         || items.Text.Equals(Data.Database.Tables.Translation.Translate("Max"))
                         || items.Text.Equals(Data.Database.Tables.Translation.Translate("Total"))
                         select items;

            foreach (var menu in otherMenus)
            {
                // Leaves only the clicked aggregate item checked, so the group behaves like radio
                // buttons.
                if (menu.Text != agregate)
                {
                    menu.Checked = false;
                }
                else
                {
                    menu.Checked = true;
                }
            }
        }

        private void serieMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuItem serieMenuItem = (MenuItem)sender;
            // MenuItem does not toggle its own check mark, so the handler flips it.
            if (serieMenuItem.Checked)
            {
                serieMenuItem.Checked = false;
            }
            else
            {
                serieMenuItem.Checked = true;
            }

            // Takes the first series whose title matches the item text; if none matches, the chart
            // is only re-rendered.
            var series = from items in myChart.GrafSeries
                         where items.Title.Equals(serieMenuItem.Text)
                         select items;
            if (series.Count() > 0)
            {
                series.First().Enabled = serieMenuItem.Checked;
            }
            myChart.Render();
            Cursor.Current = Cursors.Default;
        }

        private void totalMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuItem totalMenuItem = (MenuItem)sender;

            ResetAgregate(totalMenuItem.Text);

            // Every series is switched, whether or not Has reported that aggregate for it.
            foreach (GrafSerie serie in myChart.GrafSeries)
            {
                serie.Agregate = GrafSerie.eAgregate.Total;
            }
            myChart.Render();
            Cursor.Current = Cursors.Default;
        }

        private void averageMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuItem averageMenuItem = (MenuItem)sender;

            ResetAgregate(averageMenuItem.Text);

            foreach (GrafSerie serie in myChart.GrafSeries)
            {
                serie.Agregate = GrafSerie.eAgregate.Average;
            }
            myChart.Render();
            Cursor.Current = Cursors.Default;
        }

        private void minMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuItem minMenuItem = (MenuItem)sender;

            ResetAgregate(minMenuItem.Text);

            foreach (GrafSerie serie in myChart.GrafSeries)
            {
                serie.Agregate = GrafSerie.eAgregate.Min;
            }
            myChart.Render();
            Cursor.Current = Cursors.Default;
        }

        private void maxMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuItem maxMenuItem = (MenuItem)sender;

            ResetAgregate(maxMenuItem.Text);

            foreach (GrafSerie serie in myChart.GrafSeries)
            {
                serie.Agregate = GrafSerie.eAgregate.Max;
            }
            myChart.Render();
            Cursor.Current = Cursors.Default;
        }

        private void showValueMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuItem showValueMenuItem = (MenuItem)sender;

            if (showValueMenuItem.Checked)
            {
                showValueMenuItem.Checked = false;
            }
            else
            {
                showValueMenuItem.Checked = true;
            }
            // The chart's ShowValue follows the toggled check state.
            myChart.ShowValue = showValueMenuItem.Checked;

            myChart.Render();
            Cursor.Current = Cursors.Default;
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The name is the saving folder followed directly by "Chart_" and a
                // day-month-year-hour-minute-second stamp with no extension, so the folder value
                // must end with a separator.
                String fileName = String.Format("{0}Chart_{1}", Helper.Session.FolderSaving, DateTime.Now.ToString("ddMMyyyyHHmmss"));
                // Written through a FileStream: Image.Save with a name hands the path to GDI+ as it
                // is, backslashes and all.
                using (System.IO.FileStream file = System.IO.File.Create(fileName))
                {
                    // Encoded as JPEG regardless of the extensionless file name.
                    myChart.Image.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                MessageBox.Show(Data.Database.Tables.Translation.Translate("SavedSuccesfully"), Data.Database.Tables.Translation.Translate("Save"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch (Exception exc)
            {
                // Any failure, whether creating the file or encoding, is shown as a plain message,
                // and the cursor is reset afterwards in both cases.
                MessageBox.Show(exc.Message);
            }

            Cursor.Current = Cursors.Default;
        }
    }
}
