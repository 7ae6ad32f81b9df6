/*
 * Shows series of GrafPoints as a chart that can be dragged when it is larger than the control.
 * Callers fill GrafSeries (or use AddGrafSerie) and call Render. Render hands the enabled series to
 * a Grafic, each point carrying the value of its series' Agregate, and shows the bitmap it draws
 * through the ScrollImage base, at least as large as the control, from its start. With no point to
 * draw (Grafic gives no image) it shows an empty chart with Grafic's TextNoDataDisplay. OnResize
 * renders again at the new size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DrameNex;

namespace JalneBex
{
    public class Chart : ScrollImage
    {
        private Grafic grafic = new Grafic();

        public Chart()
        {
            Render();
        }

        public List<GrafSerie> GrafSeries = new List<GrafSerie>();

        /// <summary>
        /// Shows the value of each point beside it; the same switch as Grafic.ShowValues.
        /// </summary>
        public bool ShowValue
        {
            get { return grafic.ShowValues; }
            set { grafic.ShowValues = value; }
        }

        /// <summary>
        /// The chart as last rendered. Setting null (as the designer does) keeps the rendered chart,
        /// because ScrollImage needs an image to clip and paint.
        /// </summary>
        public new Image Image
        {
            get { return base.Image; }
            set
            {
                if (value != null)
                {
                    base.Image = value;
                }
            }
        }

        public GrafSerie AddGrafSerie(GrafSerie grafSerie)
        {
            GrafSeries.Add(grafSerie);
            return grafSerie;
        }

        public void Render()
        {
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0) return;

            // Grafic gets copies of the enabled series: it moves the points it draws, and it draws
            // ValueY, so each copy carries the value of the chosen aggregate there.
            grafic.GrafSeries = new List<GrafSerie>();
            foreach (GrafSerie serie in GrafSeries.Where(items => items.Enabled))
            {
                GrafSerie shown = grafic.AddGrafSerie(new GrafSerie(serie.Title, serie.BackColor, serie.ForeColor));
                foreach (GrafPoint point in serie.GrafPoints)
                {
                    shown.AddGrafPoint(new GrafPoint(point.ValueX, point.XOrder, point.FormatX, AgregateValue(point, serie.Agregate), point.MinValueY, point.MaxValueY, point.AverageValueY));
                }
            }

            Bitmap image = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            Graphics graphics = Graphics.FromImage(image);
            // Grafic sizes its bitmap by the number of x values and disposes it on the next
            // render, so the chart keeps a copy, at least as wide as the control.
            Image rendered = grafic.Render(graphics, ClientRectangle);
            if (rendered != null)
            {
                if (rendered.Width > image.Width)
                {
                    graphics.Dispose();
                    image.Dispose();
                    image = new Bitmap(rendered.Width, rendered.Height);
                    graphics = Graphics.FromImage(image);
                }
                graphics.Clear(grafic.ColorChartBack);
                graphics.DrawImage(rendered, 0, 0, rendered.Width, rendered.Height);
            }
            else
            {
                graphics.Clear(grafic.ColorChartBack);
                graphics.DrawString(grafic.TextNoDataDisplay, grafic.FontLegend, new SolidBrush(grafic.ColorTitle), 2, 2);
            }
            graphics.Dispose();

            Image old = base.Image;
            base.Image = image;
            // The new image may be narrower than the old one: the view goes back to its start.
            EndUpdate();
            if (old != null)
            {
                old.Dispose();
            }
        }

        private static decimal AgregateValue(GrafPoint point, GrafSerie.eAgregate agregate)
        {
            switch (agregate)
            {
                case GrafSerie.eAgregate.Min:
                    return point.MinValueY;
                case GrafSerie.eAgregate.Max:
                    return point.MaxValueY;
                case GrafSerie.eAgregate.Average:
                    return point.AverageValueY;
                default:
                    return point.ValueY;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Render();
        }
    }
}
