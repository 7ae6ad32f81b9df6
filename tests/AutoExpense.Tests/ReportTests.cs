using System;
using System.Drawing;
using JalneBex;
using Xunit;

namespace AutoExpense.Tests
{
    // Reports: the chart control, then the report jobs through the forms.
    public class ReportTests
    {
        // Pixels of the colour, and the height above the bottom edge of the lowest one.
        static int CountPixels(Image image, Color color, out int lowest)
        {
            int x;
            return CountPixels(image, color, out lowest, out x);
        }

        static int CountPixels(Image image, Color color, out int lowest, out int lowestX)
        {
            Bitmap bitmap = (Bitmap)image;
            int count = 0;
            lowest = -1;
            lowestX = -1;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        count++;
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
        public void ChartShowsAnEmptyChartWithoutData()
        {
            Chart chart = new Chart();
            chart.Size = new Size(240, 254);
            chart.Render();
            Assert.Equal(new Size(240, 254), chart.Image.Size);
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
            chart.AddGrafSerie(new GrafSerie("Fuel", Color.Red, Color.White)).AddGrafPoint(new GrafPoint("10/2026", 202610, string.Empty, 100, 100, 100, 100));
            chart.AddGrafSerie(new GrafSerie("Service", Color.Navy, Color.White)).AddGrafPoint(new GrafPoint("9/2026", 202609, string.Empty, 100, 100, 100, 100));
            chart.Render();
            int low, week10, week9;
            CountPixels(chart.Image, Color.Red, out low, out week10);
            CountPixels(chart.Image, Color.Navy, out low, out week9);
            Assert.True(week9 < week10);
        }
    }
}
