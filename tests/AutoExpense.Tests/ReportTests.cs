/*
 * The chart controls are tested with points made in code, and each picture is checked by counting
 * pixels of a series' colour and finding the lowest one. The report jobs run through the forms
 * after OpenReport: a first start, then refills at two fuel suppliers and done services at a
 * garage written straight to the tables over three months from monthA, then Main's report item.
 * The expected sums, averages and supplier rankings in the asserts are traced from those entries.
 * Only the report tests start MainTarget, so Dispose acts only when target is set, and OpenReport
 * itself cleans the folder and resets Session first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvoTra.Helper;
using DalvoTra.Tables;
using JalneBex;
using TControl;
using Xunit;

namespace AutoExpense.Tests
{
    // Reports: the chart control, then the report jobs through the forms as MainTarget joins them, on
    // entries made in the test (trial licence, fresh folder).
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Stays null in the chart tests, which make no MainTarget.
        /// </summary>
        private MainTarget target;
        /// <summary>
        /// The first day of the month two months before this one: on a date in March this is 1
        /// January, so the entries fall in this month and the two before it.
        /// </summary>
        private static readonly DateTime monthA = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-2);

        public void Dispose()
        {
            // The chart tests have no host, database or files to undo.
            if (target == null) return;
            target.Dispose();
            Session.Database.Connection.Close();
            Reset();
            Session.IsRuntime = false;
            Clean();
        }

        private static void Clean()
        {
            foreach (string name in new[] { "database.db", "setting.dat", "configuration.dat" })
                File.Delete(Path.Combine(Session.AppExePath, name));
        }

        private static void Reset()
        {
            Session.Database = null;
            Session.ConnectionString = null;
            Session.DatabaseFile = null;
            Session.Setting = null;
            Session.Protect = null;
            Session.bDatabaseJustCreated = false;
            Session.AutoRow = null;
            Session.DriverRow = null;
            Session.CurrentOperatorRow = null;
            TControl.Helper.Session.Menus.Clear();
        }

        private Control Top { get { return target.Controls[0]; } }
        /// <summary>
        /// The right soft key, the host menu's item 1.
        /// </summary>
        private void Right() { target.Menu.MenuItems[1].PerformClick(); }
        private static string Translate(string key) { return Session.Database.Tables.Translation.Translate(key); }
        private static T Find<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        // The rows of a list screen, "title | description".
        private static List<string> Rows(Control form)
        {
            TControl.List.ListControl list = Find<TControl.List.ListControl>(form, "listControl");
            // The list's private items field is read through reflection, so every row counts, not
            // only the shown or selected one.
            IEnumerable<TControl.List.ListControl.ListItem> items = (IEnumerable<TControl.List.ListControl.ListItem>)typeof(TControl.List.ListControl).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            // An empty description leaves "title | " with a trailing space, as the estimation
            // asserts expect.
            return items.Select(item => item.Title + " | " + item.Description).ToList();
        }

        // First start (English, admin/admin, a vehicle, a driver), the entries, then Main's Report item.
        private Report.Main OpenReport()
        {
            // With no constructor in this class, the fresh folder and bare Session are made here,
            // before the protection data is loaded.
            Clean();
            Reset();
            Session.Protect.Load();
            Session.Licence = Session.Protect.Read("ML");
            target = new MainTarget();
            target.Show();
            Click(Find<Control>(Find<TControl.ComboBox>(Top, "languageComboBox"), "imageButton"));
            // The middle of the pick list's second row: an ItemHeight of 20 gives y = 30.
            MouseEventArgs tap = new MouseEventArgs(MouseButtons.Left, 1, 10, ((TControl.Menu)Top).listControl.ItemHeight * 3 / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(((TControl.Menu)Top).listControl, new object[] { tap });
            Right();
            Find<TControl.TextBox>(Top, "descriptionTextBox").Text = "Dacia";
            // 1000 km, below the first refill's 1100.
            Find<NumericBox>(Top, "kmNumericBox").Value = 1000L;
            Right();
            Find<TControl.TextBox>(Top, "firstNameTextBox").Text = "Ion";
            Find<TControl.TextBox>(Top, "lastNameTextBox").Text = "Pop";
            Right();
            Right();
            Main main = Assert.IsType<Main>(Top);

            DalvoTra.Table tables = Session.Database.Tables;
            Supplier.SupplierRow shell = AddSupplier("Shell", Supplier.SupplierRow.eTypeSupplier.Fuel);
            Supplier.SupplierRow omv = AddSupplier("OMV", Supplier.SupplierRow.eTypeSupplier.Fuel);
            Supplier.SupplierRow garage = AddSupplier("Garage", Supplier.SupplierRow.eTypeSupplier.Service);
            // Per month: 280 + 225 = 505 in monthA, 360 in the next, 148 + 248.5 = 396.5 in the
            // third; per supplier Shell 280 + 360 + 248.5 = 888.5 and OMV 225 + 148 = 373.
            AddFuel(shell, monthA.AddDays(4), 7.00m, 1100, 40m, 280m);
            AddFuel(omv, monthA.AddDays(19), 7.50m, 1500, 30m, 225m);
            AddFuel(shell, monthA.AddMonths(1).AddDays(2), 7.20m, 1900, 50m, 360m);
            AddFuel(omv, monthA.AddMonths(2), 7.40m, 2300, 20m, 148m);
            AddFuel(shell, monthA.AddMonths(2).AddDays(7), 7.10m, 2700, 35m, 248.5m);
            Consumable.ConsumableRow oil = tables.Consumable.NewConsumableRow();
            oil.Description = "Oil";
            tables.Consumable.Save();
            // Service amounts 100 + 50 = 150, 80 + 60 = 140 and 120: 410 in all, labour 300,
            // consumables 110.
            AddService(garage, monthA.AddDays(9), 100m, oil, 50m);
            AddService(garage, monthA.AddMonths(1).AddDays(14), 80m, oil, 60m);
            AddService(garage, monthA.AddMonths(2).AddDays(4), 120m, null, 0m);

            Click(Find<TControl.MenuItem>(main, "reportMenuItem"));
            return Assert.IsType<Report.Main>(Top);
        }

        private static Supplier.SupplierRow AddSupplier(string description, Supplier.SupplierRow.eTypeSupplier type)
        {
            // Type before description, then saved, so the row returned to the caller is a stored
            // one.
            Supplier.SupplierRow row = Session.Database.Tables.Supplier.NewSupplierRow();
            row.TypeSupplier = type;
            row.Description = description;
            Session.Database.Tables.Supplier.Save();
            return row;
        }

        private static void AddFuel(Supplier.SupplierRow supplier, DateTime date, decimal price, long km, decimal liters, decimal amount)
        {
            DalvoTra.Tables.Fuel.FuelRow row = Session.Database.Tables.Fuel.NewFuelRow();
            row.IDAuto = Session.AutoRow.IDAuto;
            row.IdDriver = Session.DriverRow.IDDriver;
            row.IDSupplier = supplier.IDSupplier;
            // At ten in the morning, inside the day given.
            row.Date = date.AddHours(10);
            row.Price = price;
            row.KM = km;
            row.Liters = liters;
            row.Amount = amount;
            Session.Database.Tables.Fuel.Save();
        }

        // A done service with its labor and at most one consumable line; its amount is their sum.
        private static void AddService(Supplier.SupplierRow supplier, DateTime date, decimal labor, Consumable.ConsumableRow consumable, decimal amount)
        {
            DalvoTra.Table tables = Session.Database.Tables;
            DalvoTra.Tables.Service.ServiceRow row = tables.Service.NewServiceRow();
            row.IDAuto = Session.AutoRow.IDAuto;
            row.IDDriver = Session.DriverRow.IDDriver;
            row.IDSupplier = supplier.IDSupplier;
            row.IsDone = true;
            row.Date = date.AddHours(10);
            row.KM = 2000;
            // Saved before the line, so the IDService read for the line belongs to a stored row.
            tables.Service.Save();
            if (consumable != null)
            {
                ServiceConsumable.ServiceConsumableRow line = tables.ServiceConsumable.NewServiceConsumableRow();
                line.IDService = row.IDService;
                line.IDConsumable = consumable.IDConsumable;
                line.Amount = amount;
                tables.ServiceConsumable.Save();
            }
            // The labour is set after the line and the service saved a second time.
            row.LaborHand = labor;
            tables.Service.Save();
        }

        // Pixels of the colour, and the height above the bottom edge of the lowest one.
        static int CountPixels(Image image, Color color, out int lowest)
        {
            int x;
            return CountPixels(image, color, out lowest, out x);
        }

        /// <summary>
        /// Scans column by column; lowest is the height above the bottom edge, so a pixel in the
        /// last row gives 1 and one at y 200 of 254 gives 54. With no match count is 0 and both
        /// outs stay -1.
        /// </summary>
        static int CountPixels(Image image, Color color, out int lowest, out int lowestX)
        {
            // The chart's Image has to be a Bitmap for this cast.
            Bitmap bitmap = (Bitmap)image;
            int count = 0;
            lowest = -1;
            lowestX = -1;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        count++;
                        // The strict < keeps the leftmost column among pixels at the same lowest
                        // height.
                        if (lowest == -1 || bitmap.Height - y < lowest) { lowest = bitmap.Height - y; lowestX = x; }
                    }
            return count;
        }

        static Chart MonthChart()
        {
            Chart chart = new Chart();
            chart.Size = new Size(240, 254);
            GrafSerie fuel = chart.AddGrafSerie(new GrafSerie("Fuel", Color.Red, Color.White));
            fuel.AddGrafPoint(new GrafPoint(new DateTime(2026, 1, 1), 202601, "MM/yy", 300, 100, 200, 150));
            fuel.AddGrafPoint(new GrafPoint(new DateTime(2026, 2, 1), 202602, "MM/yy", 500, 50, 450, 250));
            GrafSerie service = chart.AddGrafSerie(new GrafSerie("Service", Color.Navy, Color.White));
            service.AddGrafPoint(new GrafPoint(new DateTime(2026, 2, 1), 202602, "MM/yy", 200, 200, 200, 200));
            return chart;
        }

        [Fact]
        public void ChartShowsAnEmptyChartWithoutPointsAndDrawsValuesOfTwoOrLess()
        {
            Chart chart = new Chart();
            chart.Size = new Size(240, 254);
            GrafSerie service = chart.AddGrafSerie(new GrafSerie("Service", Color.Navy, Color.White));
            // A series with no points: the image still takes the control's 240 by 254 and has no
            // navy pixel.
            chart.Render();
            Assert.Equal(new Size(240, 254), chart.Image.Size);
            int low;
            Assert.Equal(0, CountPixels(chart.Image, Color.Navy, out low));
            // Values of 0 and 1.5, both at most two, still draw.
            service.AddGrafPoint(new GrafPoint(new DateTime(2026, 1, 1), 202601, "MM/yy", 0, 0, 0, 0));
            service.AddGrafPoint(new GrafPoint(new DateTime(2026, 2, 1), 202602, "MM/yy", 1.5m, 1.5m, 1.5m, 1.5m));
            chart.Render();
            Assert.True(CountPixels(chart.Image, Color.Navy, out low) > 0);
        }

        [Fact]
        public void ChartLineDrawsSuppliersWithNothingSpentAndKeepsItsSeriesForATitleItHasNot()
        {
            JalneBex.ChartLine chart = new JalneBex.ChartLine();
            JalneBex.ChartLine.Serie fuel = chart.AddSerie(new JalneBex.ChartLine.Serie("Fuel", true));
            fuel.Lines.Add(new JalneBex.ChartLine.Line("Shell", 0, 0, 0, 0, Color.Navy, Color.White, Color.Red, Color.White, Color.DarkGreen, Color.White, Color.DarkGoldenrod, Color.White));
            chart.Size = new Size(240, 254);
            Assert.NotNull(chart.Image);
            // A title the chart has no series for leaves the fuel series enabled.
            chart.SetCurrentSerie("Service");
            Assert.True(fuel.Enabled);
        }

        [Fact]
        public void ChartDrawsTheEnabledSeriesWithTheChosenAggregateOnTheAxisScale()
        {
            Chart chart = MonthChart();
            chart.Render();
            int lowTotal, lowMin, lowTall;
            Assert.True(CountPixels(chart.Image, Color.Red, out lowTotal) > 0);

            // Min on a chart that showed Total draws as Min on a fresh chart (the scale follows the values).
            foreach (GrafSerie serie in chart.GrafSeries) serie.Agregate = GrafSerie.eAgregate.Min;
            chart.Render();
            Chart fresh = MonthChart();
            foreach (GrafSerie serie in fresh.GrafSeries) serie.Agregate = GrafSerie.eAgregate.Min;
            fresh.Render();
            CountPixels(chart.Image, Color.Navy, out lowMin);
            int lowFresh;
            CountPixels(fresh.Image, Color.Navy, out lowFresh);
            Assert.Equal(lowFresh, lowMin);

            // A taller chart keeps the points at the height of their axis labels.
            chart.Size = new Size(240, 500);
            CountPixels(chart.Image, Color.Navy, out lowTall);
            Assert.Equal(lowMin, lowTall);

            // The fuel series turned off: no red left, the navy service point stays.
            chart.GrafSeries[0].Enabled = false;
            chart.Render();
            Assert.Equal(0, CountPixels(chart.Image, Color.Red, out lowTotal));
            Assert.True(CountPixels(chart.Image, Color.Navy, out lowTotal) > 0);
        }

        [Fact]
        public void ChartOrdersTheWeeksByTheirOrderAndNotAsText()
        {
            Chart chart = new Chart();
            chart.Size = new Size(240, 254);
            // As text, "10/2026" sorts before "9/2026"; the orders 202610 and 202609 put week 9 on
            // the left.
            chart.AddGrafSerie(new GrafSerie("Fuel", Color.Red, Color.White)).AddGrafPoint(new GrafPoint("10/2026", 202610, string.Empty, 100, 100, 100, 100));
            chart.AddGrafSerie(new GrafSerie("Service", Color.Navy, Color.White)).AddGrafPoint(new GrafPoint("9/2026", 202609, string.Empty, 100, 100, 100, 100));
            chart.Render();
            int low, week10, week9;
            CountPixels(chart.Image, Color.Red, out low, out week10);
            CountPixels(chart.Image, Color.Navy, out low, out week9);
            // The lowest pixel's column of each series stands for its point's x.
            Assert.True(week9 < week10);
        }

        [Fact]
        public void RangeSetsStartEndAndGroupingThatTheReportShows()
        {
            Report.Main report = OpenReport();
            Click(Find<TControl.MenuItem>(report, "rangePeriodMenuItem"));
            Control range = Assert.IsType<Report.Range>(Top);
            // Starts at monthA and groups by week; Right returns to the report.
            Find<DateTimePickerControl>(range, "startingWithPickerControl").DateTime = monthA;
            Find<TControl.RadioButton>(range, "byWeekRadioButton").Checked = true;
            Right();
            Assert.Same(report, Top);
            Assert.Equal(monthA, report.RangeResponse.Start);
            Assert.Equal(Report.Range.eRangeType.Week, report.RangeResponse.Type);
            string label = Find<TControl.Label>(report, "rangeLabel").Text;
            Assert.Contains(monthA.ToString(Session.DateTimeFormat), label);
            Assert.Contains(Translate("Week"), label);
        }

        [Fact]
        public void FuelVsServiceChartByMonthDrawsBothSeriesAndItsMenuTurnsOneOff()
        {
            Report.Main report = OpenReport();
            // As after a new start: no service list has loaded the service rows.
            Session.Database.Tables.Service.Rows = null;
            Click(Find<TControl.MenuItem>(report, "chartMenuItem"));
            Click(Find<TControl.MenuItem>(Assert.IsType<Report.ChartMain>(Top), "fuelServiceMenuItem"));
            JalneBex.Chart chart = Assert.IsType<Report.Chart>(Top).myChart;
            // The fuel points by order: 505, 360 and 396.5; the service points 150, 140 and 120.
            Assert.Equal(new[] { 505m, 360m, 396.5m }, chart.GrafSeries[0].GrafPoints.OrderBy(point => (int)point.XOrder).Select(point => point.ValueY));
            Assert.Equal(new[] { 150m, 140m, 120m }, chart.GrafSeries[1].GrafPoints.OrderBy(point => (int)point.XOrder).Select(point => point.ValueY));
            int low;
            Assert.True(CountPixels(chart.Image, Color.Red, out low) > 0);
            Assert.True(CountPixels(chart.Image, Color.Navy, out low) > 0);

            // The right soft key holds the chart's menu: the first item is the fuel series.
            target.Menu.MenuItems[1].MenuItems[0].PerformClick();
            Assert.Equal(0, CountPixels(chart.Image, Color.Red, out low));
        }

        [Fact]
        public void SupplierChartShowsTheFuelSuppliersThenTheServiceOnes()
        {
            Click(Find<TControl.MenuItem>(OpenReport(), "chartMenuItem"));
            Click(Find<TControl.MenuItem>(Assert.IsType<Report.ChartMain>(Top), "supplierMenuItem"));
            JalneBex.ChartLine chart = Assert.IsType<Report.ChartLine>(Top).myChartLine;
            // Fuel suppliers by total, Shell 888.5 before OMV 373; the service series has only the
            // garage, 150 + 140 + 120 = 410.
            Assert.Equal(new[] { "Shell 888.5", "OMV 373" }, chart.Series[0].Lines.Select(line => line.Title + " " + line.TotalValue));
            Assert.Equal(new[] { "Garage 410" }, chart.Series[1].Lines.Select(line => line.Title + " " + line.TotalValue));
            Assert.NotNull(chart.Image);
            // Cloned so the fuel picture is kept as it was after the menu item redraws the chart.
            Image fuel = (Image)chart.Image.Clone();

            target.Menu.MenuItems[1].MenuItems[1].PerformClick();
            Assert.True(chart.Series[1].Enabled);
            // Compares the PNG bytes, that is the picture's content and not the Image objects.
            Assert.NotEqual(ImageBytes(fuel), ImageBytes(chart.Image));
        }

        private static byte[] ImageBytes(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // PNG keeps every pixel, so equal pictures give equal bytes.
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void FuelStatisticsByMonth()
        {
            Click(Find<TControl.MenuItem>(OpenReport(), "statisticsMenuItem"));
            Click(Find<TControl.MenuItem>(Assert.IsType<Report.StatisticMain>(Top), "fuelMenuItem"));
            List<string> rows = Rows(Assert.IsType<Report.Statistics>(Top));
            // Doubles in string.Format drop a zero fraction: 505.0 prints as 505 and 280.0 as 280.
            Assert.Contains(string.Format("{0}: {1}/{2} | {3}: 2", Translate("Month"), monthA.Month, monthA.Year, Translate("Records")), rows);
            Assert.Contains(string.Format("{0}: {1} | {2}: {3}; {4}: {5}, {6}:{7}", Translate("FuelConsumption"), 505.0, Translate("Min"), 225.0, Translate("Avg"), 252.5, Translate("Max"), 280.0), rows);
            // The average price of 7.00 and 7.50 is 7.25.
            Assert.Contains(string.Format("{0}: {1} | {2}: {3}, {4}: {5}", Translate("MediumPrice"), 7.25, Translate("Min"), 7.0, Translate("Max"), 7.5), rows);
            // The third month: 148 + 248.5 = 396.5, average 198.25.
            Assert.Contains(string.Format("{0}: {1} | {2}: {3}; {4}: {5}, {6}:{7}", Translate("FuelConsumption"), 396.5, Translate("Min"), 148.0, Translate("Avg"), 198.25, Translate("Max"), 248.5), rows);
        }

        [Fact]
        public void ServiceStatisticsTotalAndNotByMonth()
        {
            Report.Main report = OpenReport();
            Click(Find<TControl.MenuItem>(report, "statisticsMenuItem"));
            Click(Find<TControl.MenuItem>(Assert.IsType<Report.StatisticMain>(Top), "serviceMenuItem"));
            // On the range the report has by default, service statistics give a message and no
            // list.
            Assert.Equal(Translate("ReportTypeNotAvailable"), Find<Control>(Assert.IsType<MessageInput>(Top), "messageLabel").Text);
            Right();
            Report.StatisticMain statistics = Assert.IsType<Report.StatisticMain>(Top);

            // A Total range over the three months: AddMonths(3).AddSeconds(-1) is the last second
            // of the third month.
            statistics.RangeResponse = new Report.RangeResponse(monthA, monthA.AddMonths(3).AddSeconds(-1), Report.Range.eRangeType.Total);
            Click(Find<TControl.MenuItem>(statistics, "serviceMenuItem"));
            List<string> rows = Rows(Assert.IsType<Report.Statistics>(Top));
            Assert.StartsWith(string.Format("{0} {1}: 3 |", Translate("Records"), Translate("Total")), rows[1]);
            // 410 / 3 = 136.666…, shown as 136.67; the lowest is 120 and the highest 150.
            Assert.Equal(string.Format("{0}: {1} | {2}: {3}; {4}: {5}, {6}:{7}", Translate("Amount"), 410.0, Translate("Min"), 120.0, Translate("Avg"), 136.67, Translate("Max"), 150.0), rows[2]);
            // Labour 100 + 80 + 120 = 300, average 100.
            Assert.Equal(string.Format("{0}: {1} | {2}: {3}; {4}: {5}, {6}:{7}", Translate("Labor"), 300.0, Translate("Min"), 80.0, Translate("Avg"), 100.0, Translate("Max"), 120.0), rows[3]);
            // Consumables 50 + 60 = 110.
            Assert.StartsWith(string.Format("{0}: {1} |", Translate("Consumable"), 110.0), rows[4]);
        }

        [Fact]
        public void FuelAndServiceEstimations()
        {
            Click(Find<TControl.MenuItem>(OpenReport(), "estimationMenuItem"));
            Report.EstimationMain estimations = Assert.IsType<Report.EstimationMain>(Top);
            Click(Find<TControl.MenuItem>(estimations, "fuelMenuItem"));
            // The last refill (248.5 at Shell) is left out: 1013 spent up to 2300 km, Shell best (7.1), OMV worst (7.45).
            List<string> rows = Rows(Assert.IsType<Report.Estimation>(Top));
            string currency = Translate("Currency");
            // 280 + 225 + 360 + 148 = 1013, and 1013 / 2300 = 0.4404…, shown as 0.44.
            Assert.StartsWith(string.Format("{0}: {1}{2}/KM | {3}: 2300; {4}: 1013", Translate("PriceKM"), 0.44m, currency, Translate("KM"), Translate("Amount")), rows[1]);
            Assert.Equal(string.Format("{0}: Shell | ", Translate("BestSupplier")), rows[2]);
            // Shell's prices 7.00 and 7.20 average 7.1, as does the mean with 7.10.
            Assert.Equal(string.Format("{0} {1}: {2} {3} | ", Translate("Avg"), Translate("Price"), 7.1m, currency), rows[3]);
            Assert.Equal(string.Format("{0}: OMV | ", Translate("WorstSupplier")), rows[6]);
            // OMV's prices 7.50 and 7.40 average 7.45.
            Assert.Equal(string.Format("{0} {1}: {2} {3} | ", Translate("Avg"), Translate("Price"), 7.45m, currency), rows[7]);

            // The left soft key goes back to the estimation menu.
            target.Menu.MenuItems[0].PerformClick();
            Click(Find<TControl.MenuItem>(estimations, "serviceMenuItem"));
            rows = Rows(Assert.IsType<Report.Estimation>(Top));
            // After the service's two header rows come the consumable, its best supplier and its
            // average price, (50 + 60) / 2 = 55.
            Assert.Equal(new[] { "Oil | ", string.Format("{0}: Garage | ", Translate("BestSupplier")), string.Format("{0} {1}: {2} {3} | ", Translate("Avg"), Translate("Price"), 55m, currency) }, rows.Skip(2).Take(3));
        }
    }
}
