/*
 * Draws a custom Windows Forms button itself: an optional gradient background and a border, then
 * two strings. The background and border are painted into an off-screen bitmap, which is then
 * copied onto the control's Graphics. The setters for the text and font measure the strings right
 * away and store the sizes that DrawText later uses to place the upper text. OnPaint runs
 * background, border and text in that order, so the text always lands on top.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DrameNex.Internal;

namespace DrameNex
{
    public class Button : Control
    {
        #region Attributes

        /// <summary>
        /// Backing store for DoubleBufferImage; read it only through that property so the size
        /// check and disposal apply.
        /// </summary>
        Bitmap bmDoubleBuffer;

        string upperText;
        /// <summary>
        /// Size of upperText in upperFont, kept current by the UpperText and UpperFont setters;
        /// DrawText right-aligns the upper text with its width.
        /// </summary>
        public SizeF upperSizeText;
        Font upperFont = new Font("Verdana", 8, FontStyle.Regular);
        Color upperColor;

        string standardText;
        public SizeF standardSizeText;
        Font standardFont = new Font("Verdana", 10, FontStyle.Regular);
        Color standardColor;

        Color gradientStartColor = Color.LightGray;
        Color gradientEndColor = Color.DarkGray;
        /// <summary>
        /// Pixel offset where the gradient begins along the fill direction; 0 or less fills the
        /// whole control.
        /// </summary>
        int gradientStart = 0;
        bool useGradient = true;
        GradientFill.FillDirection gradientDirection = GradientFill.FillDirection.TopToBottom;

        Color borderColor = Color.Black;
        bool useBorderColor = true;
        /// <summary>
        /// Top offset, in pixels, of the upper text.
        /// </summary>
        public int Separator = 1;

        #endregion

        #region Constructor

        public Button(Size size)
        {
            this.Size = size;
        }

        public Button()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created lazily at the client size on first use, and again when the client size has
        /// changed; assigning a new bitmap disposes the old one first.
        /// </summary>
        private Bitmap DoubleBufferImage
        {
            get
            {
                // A resize makes a new bitmap; for example, going from 80x20 to 100x30 replaces
                // the 80x20 buffer on the next access.
                if (bmDoubleBuffer == null || bmDoubleBuffer.Size != this.ClientSize)
                {
                    // Assigns through the setter so that the previous bitmap is disposed before it
                    // is replaced.
                    DoubleBufferImage = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                }

                return bmDoubleBuffer;
            }

            set
            {
                if (bmDoubleBuffer != null)
                {
                    bmDoubleBuffer.Dispose();
                }

                bmDoubleBuffer = value;
            }
        }

        public string UpperText
        {
            get
            {
                return upperText;
            }
            set
            {
                upperText = value;
                Graphics g = this.CreateGraphics();

                // Measuring here means painting needs no measurement, but it also means the size
                // is stale if the font is later set without setting the text again.
                upperSizeText = g.MeasureString(value, upperFont);
            }
        }

        public Font UpperFont
        {
            get
            {
                return upperFont;
            }
            set
            {
                upperFont = value;
                Graphics g = this.CreateGraphics();

                // Remeasures the current text with the new font so upperSizeText matches what will
                // be drawn.
                upperSizeText = g.MeasureString(upperText, value);
            }
        }

        public Color UpperColor
        {
            get
            {
                return upperColor;
            }
            set
            {
                upperColor = value;
            }
        }

        public string StandardText
        {
            get
            {
                return standardText;
            }
            set
            {
                standardText = value;
                Graphics g = this.CreateGraphics();

                standardSizeText = g.MeasureString(value, standardFont);
            }
        }

        public Font StandardFont
        {
            get
            {
                return standardFont;
            }
            set
            {
                standardFont = value;
                Graphics g = this.CreateGraphics();

                standardSizeText = g.MeasureString(standardText, value);
            }
        }

        public Color StandardColor
        {
            get
            {
                return standardColor;
            }
            set
            {
                standardColor = value;
            }
        }

        public Color GradientStartColor
        {
            get
            {
                return gradientStartColor;
            }
            set
            {
                gradientStartColor = value;
            }
        }

        public Color GradientEndColor
        {
            get
            {
                return gradientEndColor;
            }
            set
            {
                gradientEndColor = value;
            }
        }

        public bool UseGradient
        {
            get
            {
                return useGradient;
            }
            set
            {
                useGradient = value;
            }
        }

        public GradientFill.FillDirection GradientDirection
        {
            get
            {
                return gradientDirection;
            }
            set
            {
                gradientDirection = value;
            }
        }

        public int GradientStart
        {
            get { return this.gradientStart; }
            set { this.gradientStart = value; }
        }

        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        public bool UseBorderColor
        {
            get
            {
                return useBorderColor;
            }
            set
            {
                useBorderColor = value;
            }
        }

        #endregion

        #region Methods

        private void DrawBackground(Graphics g)
        {
            Graphics gbi = Graphics.FromImage(DoubleBufferImage);
            // Defaults to the whole control; the area before a positive gradientStart is left
            // unfilled by this call.
            Rectangle rec = new Rectangle(0, 0, this.Width, this.Height);

            if (gradientStart > 0)
            {
                if (GradientDirection == GradientFill.FillDirection.LeftToRight)
                {
                    // With Width 100 and gradientStart 20 this gives x = 20 and width = 80, so the
                    // gradient spans only the right part.
                    rec = new Rectangle(this.gradientStart, 0, this.Width - this.gradientStart, this.Height);
                }
                else
                {
                    rec = new Rectangle(0, this.gradientStart, this.Width, this.Height - this.gradientStart);
                }
            }

            // Fills the buffer first, then copies the whole buffer to the screen at the origin.
            GradientFill.Fill(gbi, rec, GradientStartColor, GradientEndColor, GradientDirection);
            g.DrawImage(DoubleBufferImage, 0, 0);
            gbi.Dispose();
        }

        private void DrawBorder(Graphics g)
        {
            Graphics gbi = Graphics.FromImage(DoubleBufferImage);
            // Width - 1 and Height - 1 keep the right and bottom edges of the outline inside the
            // bitmap; for a 100x30 control the outline runs from 0,0 to 99,29.
            gbi.DrawRectangle(new Pen(this.BorderColor), new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            // Copies the whole buffer, so any gradient already drawn into it is copied again along
            // with the border.
            g.DrawImage(DoubleBufferImage, 0, 0);
            gbi.Dispose();
        }

        private void DrawText(Graphics g)
        {
            // Right-aligns the upper text: with Width 100 and a measured width of 30, it starts at
            // x = 70 and y = Separator.
            g.DrawString(upperText, upperFont,
                 new SolidBrush(upperColor), new RectangleF(this.Width - upperSizeText.Width, Separator,
                     upperSizeText.Width, upperSizeText.Height));

            // NoClip lets centered text that is longer than the control extend past the layout
            // rectangle instead of being cut off.
            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            g.DrawString(standardText, standardFont, new SolidBrush(standardColor), new RectangleF(0, 0, this.Width, this.Height), sf);
        }

        #endregion

        #region Events

        /// <summary>
        /// Left empty so the base class paints no background; everything visible comes from
        /// OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (UseGradient)
                DrawBackground(e.Graphics);

            if (UseBorderColor)
                DrawBorder(e.Graphics);

            DrawText(e.Graphics);
        }

        #endregion
    }
}
