/*
 * Shows a menu offering two charts for the date range held in RangeResponse: fuel against service
 * over time, and top suppliers. Each click handler fills statistics into the Fuel and Service
 * tables, opens a new chart form through CastOpen, builds series from those tables' statistic
 * collections, renders the chart, and forwards the child's context-menu event to this form.
 * RangeResponse must be set before a click, because both handlers read its Start and End and the
 * first one also reads its Type. Child forms receive this form's CastOpen and CastClose, so
 * further navigation passes through the same handlers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoExpense.Helper;
using JalneBex;
using static AutoExpense.Helper.Shortcut;
using DalvoTra;
using ElveVio;

namespace AutoExpense.Report
{
    public partial class ChartMain : TControl.DefaultForm, TControl.InterfaceForm
    {
        /// <summary>
        /// Range and granularity for both charts; null until the caller assigns RangeResponse.
        /// </summary>
        private RangeResponse rangeResponse;
        #region InterfaceForm Members

        public ChartMain()
        {
            InitializeComponent();
            // Images and translated texts load only at runtime, because they read Media and
            // Data.Database.
            if (Data.IsRuntime)
            {
                PerformDesign();
                PerformTranslation();
            }
        }

        /// <summary>
        /// The left menu key closes this form; the right key (RightMenu) does nothing here.
        /// </summary>
        public void LeftMenu()
        {
            CastClose(this);
        }

        public void RightMenu()
        {
        }

        public void PerformTranslation()
        {
            // Repeats the runtime guard so the method is also safe to call on its own after
            // construction.
            if (!Data.IsRuntime) return;
            this.Text = String.Format("{0}: {1}", Data.Database.Tables.Translation.Translate("Menu"), Data.Database.Tables.Translation.Translate("Chart"));
            // No spaces are added around "Vs": translations "Fuel" and "Service" give
            // "FuelVsService".
            fuelServiceMenuItem.MenuText = String.Format("{0}Vs{1}", Data.Database.Tables.Translation.Translate("Fuel"), Data.Database.Tables.Translation.Translate("Service"));
            supplierMenuItem.MenuText = Data.Database.Tables.Translation.Translate("Suppliers");
        }
        #endregion

        #region Public
        public RangeResponse RangeResponse
        {
            get { return rangeResponse; }
            set { rangeResponse = value; }
        }
        #endregion

        /// <summary>
        /// The chart form is opened first, then filled and rendered. The branch on
        /// rangeResponse.Type picks monthly or weekly statistics; for any other Type no series is
        /// added, but Render is still called.
        /// </summary>
        private void fuelServiceMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Chart formChart = new Chart(this.RangeResponse);
            formChart.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
            formChart.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Menu"); 
            formChart.CastClose += CastClose; 
            formChart.CastOpen += CastOpen;
            formChart.myChart.ShowValue = true;
            CastOpen(formChart);

            #region Data
            if (rangeResponse.Type == Range.eRangeType.Month)
            {
                // These calls fill Fuel.Statistic and Service.StatisticService, which the loops
                // below read, so they must run first.
                Data.Database.Tables.Fuel.GetStatisticMonth(Data.Auto.IDAuto, Data.Driver.IDDriver, rangeResponse.Start, rangeResponse.End);
                Data.Database.Tables.Service.GetStatisticMonth(Data.Auto.IDAuto, Data.Driver.IDDriver, rangeResponse.Start, rangeResponse.End);

                GrafSerie fuelGrafSerie = new GrafSerie(Data.Database.Tables.Translation.Translate("Fuel"), Color.Red, Color.White);
                foreach (StatisticInfo statisticInfo in Data.Database.Tables.Fuel.Statistic)
                {
                    // Each point is dated on the first day of its month and gets the integer key
                    // Year*100+Month, built by concatenating the year with the month padded to two
                    // digits: month 4 appends "04" and month 11 appends "11", so keys grow with
                    // time. The label format is "MM/yy".
                    fuelGrafSerie.AddGrafPoint(new GrafPoint(new DateTime(statisticInfo.Year, statisticInfo.Month, 1), Convert.ToInt32(String.Format("{0}{1}", statisticInfo.Year, statisticInfo.Month.ToString().PadLeft(2, '0'))), "MM/yy", Convert.ToDecimal(statisticInfo.TotalAmount), Convert.ToDecimal(statisticInfo.MinAmount), Convert.ToDecimal(statisticInfo.MaxAmount), Convert.ToDecimal(statisticInfo.AvgAmount)));
                }
                // A series is added only when its table returned rows, so a range without fuel
                // records yields no fuel series.
                if (Data.Database.Tables.Fuel.Statistic.Count() > 0) formChart.myChart.AddGrafSerie(fuelGrafSerie);

                GrafSerie serviceGrafSerie = new GrafSerie(Data.Database.Tables.Translation.Translate("Service"), Color.Navy, Color.White);
                foreach (StatisticService statisticService in Data.Database.Tables.Service.StatisticService)
                {
                    serviceGrafSerie.AddGrafPoint(new GrafPoint(new DateTime(statisticService.Year, statisticService.Month, 1), Convert.ToInt32(String.Format("{0}{1}", statisticService.Year, statisticService.Month.ToString().PadLeft(2, '0'))), "MM/yy", Convert.ToDecimal(statisticService.TotalAmount), Convert.ToDecimal(statisticService.MinAmount), Convert.ToDecimal(statisticService.MaxAmount), Convert.ToDecimal(statisticService.AvgAmount)));
                }
                // The service series, like the fuel one, is added only when it has points.
                if (Data.Database.Tables.Service.StatisticService.Count() > 0) formChart.myChart.AddGrafSerie(serviceGrafSerie);
            }
            else if (rangeResponse.Type == Range.eRangeType.Week)
            {
                // Weekly branch: same order of loading, then building, but points carry a text
                // label instead of a date.
                Data.Database.Tables.Fuel.GetStatisticWeek(Data.Auto.IDAuto, Data.Driver.IDDriver, rangeResponse.Start, rangeResponse.End);
                Data.Database.Tables.Service.GetStatisticWeek(Data.Auto.IDAuto, Data.Driver.IDDriver, rangeResponse.Start, rangeResponse.End);

                GrafSerie fuelGrafSerie = new GrafSerie(Data.Database.Tables.Translation.Translate("Fuel"), Color.Red, Color.White);
                foreach (StatisticInfo statisticInfo in Data.Database.Tables.Fuel.Statistic)
                {
                    // The label reads "Week/Year", e.g. "9/<year>", while the key is Year*100+Week
                    // with the week padded to two digits, so week 9 appends "09" and keys still
                    // grow with time across years.
                    fuelGrafSerie.AddGrafPoint(new GrafPoint(String.Format("{0}/{1}", statisticInfo.Week, statisticInfo.Year), Convert.ToInt32(String.Format("{0}{1}", statisticInfo.Year, statisticInfo.Week.ToString().PadLeft(2, '0'))), string.Empty, Convert.ToDecimal(statisticInfo.TotalAmount), Convert.ToDecimal(statisticInfo.MinAmount), Convert.ToDecimal(statisticInfo.MaxAmount), Convert.ToDecimal(statisticInfo.AvgAmount)));
                }
                if (Data.Database.Tables.Fuel.Statistic.Count() > 0) formChart.myChart.AddGrafSerie(fuelGrafSerie);

                GrafSerie serviceGrafSerie = new GrafSerie(Data.Database.Tables.Translation.Translate("Service"), Color.Navy, Color.White);
                foreach (StatisticService statisticService in Data.Database.Tables.Service.StatisticService)
                {
                    serviceGrafSerie.AddGrafPoint(new GrafPoint(String.Format("{0}/{1}", statisticService.Week, statisticService.Year), Convert.ToInt32(String.Format("{0}{1}", statisticService.Year, statisticService.Week.ToString().PadLeft(2, '0'))), string.Empty, Convert.ToDecimal(statisticService.TotalAmount), Convert.ToDecimal(statisticService.MinAmount), Convert.ToDecimal(statisticService.MaxAmount), Convert.ToDecimal(statisticService.AvgAmount)));
                }
                if (Data.Database.Tables.Service.StatisticService.Count() > 0) formChart.myChart.AddGrafSerie(serviceGrafSerie);
            }

            #endregion
            // Rendering happens once, after all series are added.
            formChart.myChart.Render();
            formChart.CastContextMenu += CastContextMenu;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads top-supplier statistics for both tables, then opens a ChartLine form, sets its
        /// caption texts and currency, adds one series per table that has rows, and renders it.
        /// </summary>
        private void supplierMenuItem_Click(object sender, EventArgs e)
        {
            Data.Database.Tables.Fuel.GetStatisticTopSupplier(Data.Auto.IDAuto, Data.Driver.IDDriver, rangeResponse.Start, rangeResponse.End);
            Data.Database.Tables.Service.GetStatisticTopSupplier(Data.Auto.IDAuto, Data.Driver.IDDriver, rangeResponse.Start, rangeResponse.End); Cursor.Current = Cursors.WaitCursor;
            ChartLine formChartLine = new ChartLine(this.RangeResponse);
            formChartLine.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
            formChartLine.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Menu");
            formChartLine.CastClose += CastClose;
            formChartLine.CastOpen += CastOpen;
            CastOpen(formChartLine);

            // Caption texts are set before the series and before Render.
            formChartLine.myChartLine.TextAvg = Data.Database.Tables.Translation.Translate("Avg");
            formChartLine.myChartLine.TextMax = Data.Database.Tables.Translation.Translate("Max");
            formChartLine.myChartLine.TextMin = Data.Database.Tables.Translation.Translate("Min");
            formChartLine.myChartLine.TextTotal = Data.Database.Tables.Translation.Translate("Total");
            formChartLine.myChartLine.Currency = Data.Database.Tables.Translation.Translate("Currency");
            #region Data
            // The Fuel series is created with true and the Service series with false; each exists
            // only if its table returned suppliers.
            if (Data.Database.Tables.Fuel.StatisticTopSupplier.Count > 0)
            {
                JalneBex.ChartLine.Serie serie = formChartLine.myChartLine.AddSerie(new JalneBex.ChartLine.Serie(Data.Database.Tables.Translation.Translate("Fuel"), true));

                foreach (StatisticTopSupplier statisticTopSupplier in Data.Database.Tables.Fuel.StatisticTopSupplier)
                {
                    // One line per supplier, carrying its Total, Max, Min and Avg; both series use
                    // the same colour set.
                    serie.Lines.Add(new JalneBex.ChartLine.Line(statisticTopSupplier.Supplier, statisticTopSupplier.Total, statisticTopSupplier.Max, statisticTopSupplier.Min, statisticTopSupplier.Avg, Color.Navy, Color.White, Color.Red, Color.White, Color.DarkGreen, Color.White, Color.DarkGoldenrod, Color.White));
                }
            }
            if (Data.Database.Tables.Service.StatisticTopSupplier.Count > 0)
            {
                JalneBex.ChartLine.Serie serie = formChartLine.myChartLine.AddSerie(new JalneBex.ChartLine.Serie(Data.Database.Tables.Translation.Translate("Service"), false));

                foreach (StatisticTopSupplier statisticTopSupplier in Data.Database.Tables.Service.StatisticTopSupplier)
                {
                    serie.Lines.Add(new JalneBex.ChartLine.Line(statisticTopSupplier.Supplier, statisticTopSupplier.Total, statisticTopSupplier.Max, statisticTopSupplier.Min, statisticTopSupplier.Avg, Color.Navy, Color.White, Color.Red, Color.White, Color.DarkGreen, Color.White, Color.DarkGoldenrod, Color.White));
                }
            }
            #endregion
            // Rendered after both series are built; the context-menu handler is attached
            // afterwards.
            formChartLine.myChartLine.Render();
            formChartLine.CastContextMenu += CastContextMenu;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Assigns the images for the menu items; it is called only from the runtime branch of the
        /// constructor.
        /// </summary>
        private void PerformDesign()
        {
            fuelServiceMenuItem.MenuImage = Media.Image("Fuel");
            supplierMenuItem.MenuImage = Media.Image("Supplier");
        }
    }
}
