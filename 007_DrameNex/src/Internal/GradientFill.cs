/*
 * Paints a two-color linear gradient over a rectangle. It hands the Graphics device context to the
 * native GradientFill call through Win32Helper and returns that call's success flag.
 */
using System.Drawing;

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
            Win32Helper.TRIVERTEX[] tva = new Win32Helper.TRIVERTEX[2];

            tva[0] = new Win32Helper.TRIVERTEX(rc.X, rc.Y, startColor);
            tva[1] = new Win32Helper.TRIVERTEX(rc.Right, rc.Bottom, endColor);

            Win32Helper.GRADIENT_RECT[] grc = new Win32Helper.GRADIENT_RECT[] { new Win32Helper.GRADIENT_RECT(0, 1) };

            // The device context is released right after the native call, before the Graphics is
            // used again.
            System.IntPtr hdc = gr.GetHdc();
            bool bRet = Win32Helper.GradientFill(hdc, tva, (uint)tva.Length, grc, (uint)grc.Length, (uint)fillDir);
            gr.ReleaseHdc(hdc);

            return bRet;
        }
    }
}
