/*
 * Draws the enabled series of a user control as horizontal bars into an off-screen bitmap, then
 * copies that bitmap to the screen when the control paints. Callers fill Series with Serie objects
 * holding Line entries and pick one with SetCurrentSerie. Render then rebuilds the bitmap at the
 * control's current size and draws four bars with captions for each line. OnResize calls Render
 * again, and OnPaint only copies the finished bitmap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace JalneBex
{
    public class ChartLine : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Off-screen bitmap that Render draws into. It stays null until the first render that gets
        /// past the early checks, and OnPaint and OnPaintBackground use that null to choose default
        /// painting.
        /// </summary>
        private Bitmap imgBuffer = null;
        private Graphics gBuffer;
        private Rectangle rectDestination;
        /// <summary>
        /// One named data set. Render draws only the first series in list order whose Enabled flag
        /// is set.
        /// </summary>
        public class Serie
        {
            public string Title;
            public List<Line> Lines;
            public bool Enabled;
            public Serie(string title, bool enabled)
            {
                Title = title;
                Enabled = enabled;
                Lines = new List<Line>();
            }

        }
        /// <summary>
        /// One chart entry: its values set bar lengths and captions, and each Fore colour is the
        /// caption text colour for the matching bar.
        /// </summary>
        public class Line
        {
            public Line(string title, decimal totalValue, decimal maxValue, decimal minValue,
                decimal avgValue, System.Drawing.Color colorTotal, System.Drawing.Color colorTotalFore,
                System.Drawing.Color colorMax, System.Drawing.Color colorMaxFore,
                System.Drawing.Color colorMin, System.Drawing.Color colorMinFore,
                System.Drawing.Color colorAvg, System.Drawing.Color colorAvgFore)
            {
                Title = title;
                TotalValue = totalValue;
                MaxValue = maxValue;
                MinValue = minValue;
                AvgValue = avgValue;
                ColorAvg = colorAvg;
                ColorMax = colorMax;
                ColorMin = colorMin;
                ColorTotal = colorTotal;
                ColorAvgFore = colorAvgFore;
                ColorMaxFore = colorMaxFore;
                ColorMinFore = colorMinFore;
                ColorTotalFore = colorTotalFore;
            }

            public string Title;
            public System.Drawing.Color ColorTotal;
            public System.Drawing.Color ColorTotalFore;
            public System.Drawing.Color ColorMax;
            public System.Drawing.Color ColorMaxFore;
            public System.Drawing.Color ColorMin;
            public System.Drawing.Color ColorMinFore;
            public System.Drawing.Color ColorAvg;
            public System.Drawing.Color ColorAvgFore;
            public decimal TotalValue;
            public decimal MaxValue;
            public decimal MinValue;
            public decimal AvgValue;

        }   
        /// <summary>
        /// Caption prefixes for the four bars. Currency is appended straight after each value with
        /// no separator, and a null text formats as empty.
        /// </summary>
        public string TextTotal;
        public string TextMin;
        public string TextMax;
        public string TextAvg;
        public string Currency;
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        private List<Serie> series = new List<Serie>();
        public ChartLine()
        {
            InitializeComponent();
        }
        public List<Serie> Series
        {
            get { return series; }
            set { series = value; }
        }
        public Image Image
        {
            get { return imgBuffer; }
        }
        /// <summary>
        /// Disposes the bitmap and its Graphics together, since both are created as a pair in
        /// CreateBackBuffer.
        /// </summary>
        private void CleanupBackBuffer()
        {
            if (imgBuffer != null)
            {
                imgBuffer.Dispose();
                imgBuffer = null;
                gBuffer.Dispose();
                gBuffer = null;
            }
        }
        /// <summary>
        /// Sizes the bitmap to the control's current bounds, so the old buffer is replaced on every
        /// render and each resize gets a fresh one.
        /// </summary>
        private void CreateBackBuffer()
        {
            CleanupBackBuffer();
            imgBuffer = new Bitmap(this.Bounds.Width, this.Bounds.Height);
            gBuffer = Graphics.FromImage(imgBuffer);
            rectDestination = new Rectangle(0, 0, imgBuffer.Width, imgBuffer.Height);
        }
        /// <summary>
        /// Returns the last list element, which is the series just appended.
        /// </summary>
        public Serie AddSerie(Serie serie)
        {
            Series.Add(serie);
            return Series[Series.Count - 1];
        }
        /// <summary>
        /// Title matching is an exact, case-sensitive Equals. If no series has that title, nothing
        /// changes. Other series with the same title are left out of the disable pass, so they
        /// keep whatever Enabled state they had.
        /// </summary>
        public void SetCurrentSerie(string serie)
        {
            Serie eSerie = Series.Find(w => w.Title.Equals(serie));
            if (eSerie == null) return;
            eSerie.Enabled = true;
            var outSerie = Series.Where(items => !items.Title.Equals(serie));
            foreach (Serie items in outSerie)
            {
                items.Enabled = false;
            }
        }
        public void Render()
        {
            // Bitmap creation needs a positive width and height, so an empty or collapsed control
            // returns before building a buffer.
            if (Series.Count <= 0) return;
            if (this.Bounds.Width <= 0 || this.Bounds.Height <= 0) return;
            CreateBackBuffer();
            var enabledSerie = Series.Find(w => w.Enabled.Equals(true));
            // If no series is enabled or it has no lines, the new blank buffer stays in place and
            // Invalidate is not called.
            if (enabledSerie == null || enabledSerie.Lines == null || enabledSerie.Lines.Count == 0) return;
            // Sorting by total descending puts the largest total first, and every bar is scaled
            // against it.
            var orderDesc = enabledSerie.Lines.OrderByDescending(items => items.TotalValue);
            StringFormat fmt = new StringFormat(StringFormatFlags.NoClip);
            fmt.Alignment = StringAlignment.Near;
            fmt.LineAlignment = StringAlignment.Center;
            Pen penLine = new Pen(Color.White);
            SizeF sfTextHeight = gBuffer.MeasureString("Test", this.Font);
            // Integer division splits the height evenly: 100 px with 3 lines gives 33 px per line,
            // and 1 px at the bottom stays empty.
            int heightOne = imgBuffer.Height / orderDesc.Count();
            int seedTop = rectDestination.Top;
            // This largest total is the divisor for every bar width, so it must be nonzero. When
            // every total is 0 the bars have no width whatever the divisor, so 1 stands in.
            decimal total = orderDesc.First().TotalValue;
            if (total == 0) total = 1;
            // Pixels per percent. For example, a 400 px wide control gives 4.
            decimal widthBuffer = Convert.ToDecimal(imgBuffer.Width) / 100;
            decimal widthOnePercent = total / 100;
            foreach (Line items in orderDesc)
            {
                Rectangle rectBox = new Rectangle(0, seedTop, imgBuffer.Width, heightOne);
                // Converts a value to a percent of the largest total, then to pixels. With a
                // largest total of 200 and a width of 400, a value of 100 gives 50 percent times
                // 4, which is 200 px.
                decimal totalValue = (items.TotalValue * 100 / total) * widthBuffer;
                decimal minValue = (items.MinValue * 100 / total) * widthBuffer;
                decimal maxValue = (items.MaxValue * 100 / total) * widthBuffer;
                decimal avgValue = (items.AvgValue * 100 / total) * widthBuffer;
                // Each line's slot is split into quarters stacked top to bottom: total, max,
                // average, min. With 33 px per slot, each bar is 33 / 4 = 8 px high.
                gBuffer.FillRectangle(new SolidBrush(items.ColorTotal),
                    new Rectangle(rectBox.Left, rectBox.Top, Convert.ToInt32(totalValue), heightOne / 4));
                gBuffer.FillRectangle(new SolidBrush(items.ColorMax),
                    new Rectangle(rectBox.Left, rectBox.Top + rectBox.Height / 4, Convert.ToInt32(maxValue), heightOne / 4));
                gBuffer.FillRectangle(new SolidBrush(items.ColorAvg),
                    new Rectangle(rectBox.Left, rectBox.Top + (rectBox.Height / 4) * 2, Convert.ToInt32(avgValue), heightOne / 4));
                gBuffer.FillRectangle(new SolidBrush(items.ColorMin),
                    new Rectangle(rectBox.Left, rectBox.Top + (rectBox.Height / 4) * 3, Convert.ToInt32(minValue), heightOne / 4));
                // Each caption fills the full control width over its bar's quarter and is
                // vertically centred there. Only the total caption includes the line title.
                gBuffer.DrawString(string.Format("{0}: {1} -> {2}{3}", TextTotal, items.Title, items.TotalValue, Currency),
                    this.Font, new SolidBrush(items.ColorTotalFore), new RectangleF(rectBox.Left, rectBox.Top, rectBox.Width, heightOne / 4), fmt);
                gBuffer.DrawString(string.Format("{0}: {1}{2}", TextMax,items.MaxValue, Currency),
                    this.Font, new SolidBrush(items.ColorMaxFore), new RectangleF(rectBox.Left, rectBox.Top + (rectBox.Height / 4), rectBox.Width, heightOne / 4), fmt);
                gBuffer.DrawString(string.Format("{0}: {1}{2}", TextAvg, items.AvgValue, Currency),
                    this.Font, new SolidBrush(items.ColorAvgFore), new RectangleF(rectBox.Left, rectBox.Top + ((rectBox.Height / 4) * 2), rectBox.Width, heightOne / 4), fmt);
                gBuffer.DrawString(string.Format("{0}: {1}{2}", TextMin, items.MinValue, Currency),
                    this.Font, new SolidBrush(items.ColorMinFore), new RectangleF(rectBox.Left, rectBox.Top + ((rectBox.Height / 4) * 3), rectBox.Width, heightOne / 4), fmt);
                // The next line starts directly below this one.
                seedTop = seedTop + rectBox.Height;
            }
            // Requests a repaint so OnPaint copies the new bitmap to the screen.
            this.Invalidate();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {

            // When a buffer exists, the background erase is skipped because OnPaint clears to
            // BackColor itself before drawing the bitmap.
            if (imgBuffer == null)
            {
                base.OnPaintBackground(e);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (imgBuffer == null)
            {
                base.OnPaint(e);
            }
            else
            {
                e.Graphics.Clear(this.BackColor);
                e.Graphics.DrawImage(imgBuffer, 0, 0);
            }
        }
        /// <summary>
        /// Rebuilds the bitmap at the new size, since the buffer always matches the bounds it was
        /// created with.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Render();
        }
    }
}
