/*
 * Paints a two-color linear gradient over a rectangle with a System.Drawing gradient brush and
 * returns whether it painted.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrameNex.Internal
{
    public class GradientFill
    {
        public enum FillDirection
        {
            LeftToRight = 0,
            TopToBottom = 1
        }

        public static bool Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
        {
            // An empty rectangle has nothing to paint, as the native call refused it too.
            if (rc.Width <= 0 || rc.Height <= 0) return false;
            using (LinearGradientBrush brush = new LinearGradientBrush(rc, startColor, endColor, fillDir == FillDirection.LeftToRight ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
                gr.FillRectangle(brush, rc);
            return true;
        }
    }
}
