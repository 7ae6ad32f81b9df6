using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;

namespace JalneBex
{
    /// <summary>
    /// Draws several series onto one bitmap. Render has to be called for each frame. The returned
    /// image is disposed on the next Render, so the caller should copy it if it is kept.
    /// </summary>
    public class Grafic
    {
        #region Vars
        //array to display as an axis
        List<YPoint> PointsYAxis;

        public enum eDateDisplay
        {
            Month,
            Year,
            Day,
            Time,
            Specified
        }

        #region Colors
        public string TextNoDataDisplay = "No data to display";
        public Color ColorTitle = Color.Black;
        public Color ColorAxis = Color.Black;
        public Color ColorAxisValue = Color.Black;
        public Color ColorAxisMarker = Color.DarkGray;
        public Color ColorBorder = Color.DarkGray;
        public Color ColorChartBack = Color.LightGray;
        #endregion

        public bool ShowValues = true;
        public string Title;
        public eGraficType GraficType;

        #region Fonts
        public Font FontTitle = new Font("Verdana", 10, FontStyle.Bold);
        public Font FontLegend = new Font("Verdana", 9, FontStyle.Regular);
        public Font FontAxis = new Font("Verdana", 10, FontStyle.Regular);
        #endregion;

        //format X axis
        public eDateDisplay DateDisplay;

        //format Y - axis
        int NoYDisplay = 4;
        int NoXDisplay = 4;
        int StepYDisplay = 50;

        List<GrafSerie> grafSeries;
        public List<GrafSerie> GrafSeries
        {
            get
            {
                if (grafSeries == null)
                {
                    grafSeries = new List<GrafSerie>();
                }
                return grafSeries;
            }
            set
            {
                grafSeries = value;
            }
        }

        private Rectangle clientRectangle;
        private Bitmap bufferImage;
        private Graphics bufferGraphics;
        private Rectangle rectGraph;
        private SizeF sizeZero;
        private double maximalHeightOfY;

        public enum eGraficType
        {
            Point,
            Line
        }
        #endregion

        #region Class
        public Grafic()
        {
        }
        
        //value y + point Y
        private class YPoint
        {
            public int Y;
            public decimal Value;

            public YPoint(int y, decimal value)
            {
                Y = y;
                Value = value;
            }
        }
        #endregion

        #region Public
        public Image Render(Graphics temporaryGraphics, Rectangle clientRectangle)
        {
            this.clientRectangle = clientRectangle;
            // With no point there is no chart to draw: null tells the caller to show
            // TextNoDataDisplay.
            if (!GrafSeries.Any(items => items.GrafPoints.Count > 0))
                return null;
            this.CreateBackBuffer(temporaryGraphics);

            DrawAllCommon();
            return bufferImage;
        }

        public GrafSerie AddGrafSerie(GrafSerie grafSerie)
        {
            GrafSeries.Add(grafSerie);
            return grafSerie;
        }

        public decimal MaxValueY
        {
            get
            {
                if (GrafSeries.Count > 0)
                {
                    return GrafSeries.Select(points => points.MaxValueY).Max();
                }
                return 0;
            }
        }

        public decimal MinValueY
        {
            get
            {
                if (GrafSeries.Count > 0)
                {
                    return GrafSeries.Select(points => points.MinValueY).Min();
                }
                return 0;
            }
        }
        #endregion

        #region Private
        //rounds the value up to a multiple of 100
        double Plafon(double value)
        {
            value = Math.Round(value, 0);
            // Rounds to the nearest whole, then moves up to the next multiple of 100 unless
            // already one. Example: 250 gives 300, 300 stays 300, 0 stays 0, and 0.4 rounds to 0
            // and stays 0.
            return Math.Ceiling(value - value % 100.0 + 100 * (Math.Ceiling(value % 100.0) == 0 ? 0 : 1));
        }

        //String of a given value to display number, date, ...
        string DisplayObject(object value)
        {
            if (value is DateTime)
            {
                switch (DateDisplay)
                {
                    case eDateDisplay.Day:
                        DateTime valueDay = (DateTime)value;
                        return valueDay.ToString("dd");
                    case eDateDisplay.Month:
                        DateTime valueMonth = (DateTime)value;
                        return valueMonth.ToString("MM");
                    case eDateDisplay.Specified:
                        DateTime valueSpecified = (DateTime)value;
                        // The day, month and two-digit year are always in this order, but the
                        // separator comes from the current culture.
                        return valueSpecified.ToString("dd" + CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator + "MM" + CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator + "yy");
                    case eDateDisplay.Time:
                        DateTime valueTime = (DateTime)value;
                        return valueTime.ToString("HH:mm:ss");
                    case eDateDisplay.Year:
                        return ((DateTime)value).ToString("yyyy");
                    default:
                        return value.ToString();
                }
            }
            return value.ToString();
        }

        //make a back buffer to print into
        void CreateBackBuffer(Graphics graphics)
        {
            CleanupBackBuffer();
            // This assignment is replaced a few lines below by a Graphics drawn on the new bitmap,
            // so the caller's Graphics is not used for drawing.
            bufferGraphics = graphics;
            //calculating the width of the image depending on the number of GrafPointX points in series
            List<object> listValueX = new List<object>();
            foreach (GrafSerie item in GrafSeries)
            {
                foreach (GrafPoint point in item.GrafPoints)
                {
                    if (!listValueX.Contains(point.ValueX))
                    {
                        listValueX.Add(point.ValueX);
                    }
                }
            }
            // OrderBy on object uses the default comparer, so every ValueX must be of one
            // comparable type or sorting throws. Duplicates were removed above, but only by
            // object.Equals, so boxed 1 and 1m stay separate.
            IOrderedEnumerable<object> valuesX = listValueX.OrderBy(points => points);
            // Each distinct x value gets 50 pixels of image width, so the bitmap width comes from
            // the data, not from clientRectangle. Render comes here only with points, so the width
            // is at least 50.
            int width = 50 * valuesX.Count();

            bufferImage = new Bitmap(width, clientRectangle.Height);
            bufferGraphics = System.Drawing.Graphics.FromImage(bufferImage);
        }

        //remove backBuffer info
        void CleanupBackBuffer()
        {
            if (bufferImage != null)
            {
                bufferImage.Dispose();
                bufferImage = null;
                // The Graphics is disposed only when a bitmap exists. This holds because both are
                // always created together in CreateBackBuffer.
                bufferGraphics.Dispose();
                bufferGraphics = null;
            }
        }

        //set point in image with point X, depending on value 
        void SetGraficPoint_X(object value, int x)
        {
            foreach (GrafSerie item in GrafSeries)
            {
                foreach (GrafPoint point in item.GrafPoints)
                {
                    if (value is DateTime)
                    {
                        // When the axis value is a DateTime, every point's ValueX is cast to
                        // DateTime too. If the series mix dates with other types, this cast
                        // throws.
                        DateTime valueGrafPoint = (DateTime)point.ValueX;
                        DateTime valueDate = (DateTime)value;
                        if (valueGrafPoint == valueDate)
                        {
                            point.Point.X = x;
                        }
                    }
                    else
                    {
                        // Non-date values are matched by their string form, so 1 (int) and 1m
                        // (decimal) count as the same x position.
                        if (point.ValueX.ToString() == value.ToString())
                        {
                            point.Point.X = x;
                        }
                    }
                }
            }
        }

        //Set point Y in registered points
        void SetGraficPoint_Y(GrafPoint point)
        {
            // The value is turned into a percent of the top axis value, which DrawAllCommon sets
            // (at least 400) before any point is placed.
            double percent = 100 * Convert.ToDouble(point.ValueY) / maximalHeightOfY;
            // The top axis label stands StepYDisplay pixels per label above the x axis, so one
            // percent is a hundredth of that. Convert.ToInt16 throws when the scaled value is
            // beyond the short range.
            double pixelsPerPercent = StepYDisplay * NoXDisplay / 100.0;
            double pixels = pixelsPerPercent * percent;
            // Y grows downwards, so the offset is taken from the bottom of rectGraph, lifted by
            // one text line height to sit above the x-axis labels.
            point.Point.Y = rectGraph.Top + (rectGraph.Height - ((int)sizeZero.Height + Convert.ToInt16(pixels)));
        }

        //make a chart image
        public void DrawAllCommon()
        {
            PointsYAxis = new List<YPoint>();
            SolidBrush axisBrush = new SolidBrush(ColorAxis);
            SolidBrush titleBrush = new SolidBrush(ColorTitle);
            SolidBrush axisValueBrush = new SolidBrush(ColorAxisValue);
            SolidBrush chartBackBrush = new SolidBrush(ColorChartBack);

            //neccessery sizes
            sizeZero = bufferGraphics.MeasureString("0", FontAxis);
            SizeF sizeTitle = bufferGraphics.MeasureString(Title, FontTitle);
            SizeF sizeJedan = new SizeF(0, 0);
            SizeF sizeVelicinaX = new SizeF(0, 0);
            SizeF sizeWidestValueY = new SizeF(0, 0);

            //pens
            Pen borderPen = new Pen(ColorBorder);
            Pen axisPen = new Pen(ColorAxis);
            Pen axisMarker = new Pen(ColorAxisMarker);

            StringFormat centerAlignedFormat = new StringFormat(StringFormatFlags.NoWrap);
            centerAlignedFormat.Alignment = StringAlignment.Center;

            //Title
            RectangleF rectTitle = new RectangleF(0, 0, bufferImage.Width, sizeTitle.Height);
            bufferGraphics.DrawString(Title, FontTitle, titleBrush, rectTitle, centerAlignedFormat);

            //Legend
            Rectangle rectLegend = new Rectangle(0, (int)rectTitle.Height + 1, bufferImage.Width, 0);
            foreach (GrafSerie item in GrafSeries)
            {
                // All legend rows use the height of the first title, on the assumption that one
                // font gives one line height.
                if (sizeJedan.Height == 0)
                {
                    sizeJedan = bufferGraphics.MeasureString(item.Title, FontLegend);
                }
                //space for each series
                rectLegend.Height += (int)sizeJedan.Height + 1;
            }
            //drawing the area for the legend
            bufferGraphics.DrawRectangle(borderPen, new Rectangle(rectLegend.X, rectLegend.Y, rectLegend.Width, rectLegend.Height));

            SizeF sizeWidestLegend = new SizeF(0, 0);
            foreach (GrafSerie item in GrafSeries)
            {
                SizeF size = bufferGraphics.MeasureString(item.Title, FontLegend);
                if (size.Width > sizeWidestLegend.Width)
                {
                    sizeWidestLegend = size;
                }
            }
            int moveY = 1;
            foreach (GrafSerie item in GrafSeries)
            {
                SizeF size = bufferGraphics.MeasureString(item.Title, FontLegend);
                RectangleF rectForTitle = new RectangleF(rectLegend.X, rectLegend.Y + moveY, size.Width, sizeJedan.Height);
                bufferGraphics.DrawString(item.Title, FontLegend, titleBrush, rectForTitle);
                // The colour bar starts just right of the widest legend title, but its width
                // subtracts the width of this title, so it can run past the image edge. GDI+ clips
                // it.
                bufferGraphics.FillRectangle(new SolidBrush(item.BackColor), new Rectangle((int)sizeWidestLegend.Width + 1, (int)rectForTitle.Top, bufferImage.Width - ((int)rectForTitle.Width + 1), (int)rectForTitle.Height));
                moveY += (int)rectForTitle.Height + 1;
            }

            //the rectangle in which the graph will be displayed
            rectGraph = new Rectangle(0, rectLegend.Top + rectLegend.Height + 1, bufferImage.Width, bufferImage.Height - (rectLegend.Top + rectLegend.Height + 1));

            //the background color of the graph
            bufferGraphics.FillRectangle(chartBackBrush, rectGraph);

            //the maximum value on the y axis
            decimal maximalValue = MaxValueY;

            //the higher the value with which te graphic will be showed
            double plafon = Plafon((double)maximalValue);
            // The step between axis labels is a quarter of the maximum, rounded up to a multiple
            // of 100, and at least 100. Example: a maximum of 250 gives 62.5, which becomes 100; a
            // maximum of 2 or less gives 0.5 or less, which Plafon rounds to 0, and so 100 too.
            double inValue = Math.Max(100, Plafon(Convert.ToDouble(maximalValue) / NoYDisplay));
            //the starting point for displaying the value
            int y = rectGraph.Top + (rectGraph.Height - (int)sizeZero.Height);

            //displaying the values in the y-axis
            maximalHeightOfY = 0;
            for (int j = 1; j <= NoXDisplay; j++)
            {
                double value = inValue * j;
                // maximalHeightOfY ends as the top label of this render. It is the divisor in
                // SetGraficPoint_Y, so it must be set before any point is placed.
                if (maximalHeightOfY < value)
                {
                    maximalHeightOfY = value;
                }
                SizeF size = bufferGraphics.MeasureString(value.ToString(), FontAxis);
                if (size.Width > sizeWidestValueY.Width)
                {
                    sizeWidestValueY = size;
                }
                // Labels are placed a fixed StepYDisplay pixels apart, whatever the height of
                // rectGraph, so with a short image the upper labels can go above the chart area.
                y -= StepYDisplay;
                bufferGraphics.DrawString(value.ToString(), FontAxis, axisBrush, new RectangleF(0, y, size.Width, size.Height));
                bufferGraphics.DrawLine(axisPen, (int)size.Width - 1, y, (int)size.Width + 1, y);
                bufferGraphics.DrawLine(axisMarker, (int)size.Width + 1, y, bufferImage.Width, y);
                PointsYAxis.Add(new YPoint(y, Convert.ToDecimal(value)));
            }
            int x = (int)sizeWidestValueY.Width + 1;
            //drawing the y axis
            bufferGraphics.DrawLine(axisPen, x, y, x, bufferImage.Height);

            //drawing values on the x axis
            Rectangle rectangleZona = new Rectangle(x, bufferImage.Height - (int)sizeZero.Height, bufferImage.Width - x, (int)sizeZero.Height);
            //the calculation of the maximum space required for displaying the values on x axis
            List<object> listValueX = new List<object>();
            foreach (GrafSerie item in GrafSeries)
            {
                foreach (GrafPoint point in item.GrafPoints)
                {
                    string one = DisplayObject(point.ValueX);
                    SizeF size = bufferGraphics.MeasureString(one, FontAxis);
                    if (size.Width > sizeVelicinaX.Width)
                    {
                        sizeVelicinaX = size;
                    }
                    if (!listValueX.Contains(point.ValueX))
                    {
                        listValueX.Add(point.ValueX);
                    }
                }
            }

            //ordering of the values in the x axis by the XOrder of their points (week labels such as "9/2026" do not sort as text)
            IOrderedEnumerable<object> valuesX = listValueX.OrderBy(points => GrafSeries.SelectMany(items => items.GrafPoints).First(items => items.ValueX.Equals(points)).XOrder);

            //display of values in the x axis
            int potez = rectangleZona.Width / valuesX.Count();
            StringFormat centerAlignedStringFormat = new StringFormat(StringFormatFlags.NoWrap);
            centerAlignedStringFormat.Alignment = StringAlignment.Center;
            for (int j = 0; j < valuesX.Count(); j++)
            {
                string valueX = DisplayObject(valuesX.ElementAt(j));
                RectangleF rect = new RectangleF(rectangleZona.Left + (potez * j), rectangleZona.Top + (rectangleZona.Height - sizeZero.Height), potez, sizeZero.Height);
                bufferGraphics.DrawString(valueX, FontAxis, axisBrush, rect, centerAlignedStringFormat);
                int centerX = (int)rect.Left + ((int)rect.Width / 2);
                bufferGraphics.DrawLine(axisPen, centerX, (int)rect.Top, centerX, (int)rect.Top + 2);
                // The x positions must be assigned before the series loop below, because drawing
                // uses point.Point.
                SetGraficPoint_X(valuesX.ElementAt(j), centerX);
            }
            //drawing the x axis
            bufferGraphics.DrawLine(axisPen, 0, rectangleZona.Top + (rectangleZona.Height - (int)sizeZero.Height), bufferImage.Width, rectangleZona.Top + (rectangleZona.Height - (int)sizeZero.Height));

            //drawing 0 in x axis
            bufferGraphics.DrawString("0", FontAxis, axisValueBrush, new RectangleF(0, bufferImage.Height - sizeZero.Height, sizeZero.Width, sizeZero.Height));

            foreach (GrafSerie item in GrafSeries)
            {
                // (-1, -1) marks that no earlier point exists, so DrawGraphLine only records the
                // first point of each series.
                Point priorPoint = new Point(-1, -1);
                foreach (GrafPoint tocka in item.GrafPoints)
                {
                    //drawing the points in graph when option is point or line
                    if (GraficType == eGraficType.Point || GraficType == eGraficType.Line)
                    {
                        // DrawPointValue also sets the point's Y, so it must run before
                        // DrawGraphLine and the value label, which read grafPoint.Point.
                        DrawPointValue(bufferGraphics, tocka, item.BackColor);
                    }

                    //drawing the line in graph when option is Line
                    if (GraficType == eGraficType.Line)
                    {
                        DrawGraphLine(bufferGraphics, tocka, item.BackColor, ref priorPoint);
                    }

                    //drawing values on the graph
                    if (ShowValues)
                    {
                        SizeF velikostPrikaza = bufferGraphics.MeasureString(tocka.ValueY.ToString(), FontAxis);
                        bufferGraphics.DrawString(tocka.ValueY.ToString(), FontAxis, axisBrush, new RectangleF(tocka.Point.X, tocka.Point.Y, velikostPrikaza.Width, velikostPrikaza.Height));
                    }
                }
            }
        }
        
        //drawing a point
        void DrawPointValue(Graphics graph, GrafPoint grafPoint, Color color)
        {
            SetGraficPoint_Y(grafPoint);
            // The 5 px dot is centred on the point. Subtracting 2.5 rounds to even, so the dot can
            // be half a pixel off.
            graph.FillEllipse(new SolidBrush(color), Convert.ToInt32(grafPoint.Point.X - 2.5), Convert.ToInt32(grafPoint.Point.Y - 2.5), 5, 5);
        }

        //drawing a line between points
        void DrawGraphLine(Graphics graph, GrafPoint grafPoint, Color color, ref Point lastPoint)
        {
            // Lines join points in list order, not in sorted x order, so unsorted series draw
            // lines that cross back.
            if (lastPoint.X == -1 && lastPoint.Y == -1)
            {
                lastPoint = grafPoint.Point;
                return;
            }
            graph.DrawLine(new Pen(color), lastPoint.X, lastPoint.Y, grafPoint.Point.X, grafPoint.Point.Y);
            lastPoint = grafPoint.Point;
        }
        #endregion
    }
}
