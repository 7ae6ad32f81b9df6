/*
 * Shows a window onto a larger image, lets the user drag it, and keeps it gliding after release.
 * Mouse drags shift m_offset by the drag distance and set m_velocity. On mouse up, a 10 ms timer
 * keeps adding the velocity to the offset and decays it toward zero. Every change clips the offset
 * to the image edges and repaints. OnPaint copies the visible part of the image through a back
 * buffer sized to the control. BeginUpdate and EndUpdate bracket changes during which Reset does
 * nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace DrameNex
{
    public class ScrollImage : UserControl
    {
        private Bitmap m_backBufferBitmap;
        private Rectangle rectDestination;
        private Graphics m_backBuffer;
        private int m_timerCount;
        private bool m_updating;
        private IContainer components;
        Timer m_timer = new Timer();
        /// <summary>
        /// Upper bound, in pixels per tick, for either velocity component; ClipVelocity enforces
        /// it.
        /// </summary>
        private int m_maxVelocity = 15;
        Point m_mouseDown = new Point(-1, -1);
        Point m_mousePrev = new Point(-1, -1);
        Point m_offset;
        Point m_velocity = new Point(0, 0);
        private Image image;
        private int imagewidth;
        private int imageheight;
        Point lastPoint = new Point(0, 0);

        public ScrollImage()
        {
            InitializeComponent();
            CreateBackBuffer();
            m_timer.Interval = 10;
            m_timer.Tick += new EventHandler(m_timer_Tick);
        }

        public Image Image
        {
            get { return image; }
            // Requires a non-null image, because its size is cached for clipping. The scroll
            // position is not reset here.
            set { 
                image = value;
                imagewidth = value.Width;
                imageheight = value.Height;
                Invalidate();
            }
        }

        public int MaxVelocity
        {
            get { return m_maxVelocity; }
            set { m_maxVelocity = value; }
        }

        public void BeginUpdate()
        {
            m_updating = true;
        }

        public void EndUpdate()
        {
            m_updating = false;
            Reset();
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (Capture == false)
            {
                if (m_velocity.Y != 0 || m_velocity.X != 0)
                {
                    m_offset.Offset(m_velocity.X, m_velocity.Y);
                    ClipScrollPosition();

                    // Every tenth tick, each velocity component steps one pixel toward zero. At
                    // the nominal 10 ms interval, a speed of 15 needs 150 ticks to stop, after
                    // which the timer turns itself off.
                    if (++m_timerCount % 10 == 0)
                    {
                        // reduce velocity
                        if (m_velocity.Y < 0)
                            m_velocity.Y += 1;
                        else if (m_velocity.Y > 0)
                            m_velocity.Y -= 1;

                        if (m_velocity.X < 0)
                            m_velocity.X += 1;
                        else if (m_velocity.X > 0)
                            m_velocity.X -= 1;
                    }

                    if (m_velocity.Y == 0 && m_velocity.X == 0)
                        m_timer.Enabled = false;


                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Keeps the client-sized window inside the image and stops motion on any axis that reaches
        /// an edge. For example, a 400 pixel wide image in a 240 pixel wide control allows X from 0
        /// to 160. If the image is narrower than the control, the right-edge branch assigns a
        /// negative offset.
        /// </summary>
        private void ClipScrollPosition()
        {
            // clip X
            if (m_offset.X < 0)
            {
                m_offset.X = 0;
                m_velocity.X = 0;
            }
            else if (m_offset.X + ClientRectangle.Width > imagewidth)
            {
                m_offset.X = imagewidth - ClientRectangle.Width;
                m_velocity.X = 0;
            }

            // clip Y
            if (m_offset.Y < 0)
            {
                m_offset.Y = 0;
                m_velocity.Y = 0;
            }
            else if (m_offset.Y + ClientRectangle.Height > imageheight)
            {
                m_offset.Y = imageheight - ClientRectangle.Height;
                m_velocity.Y = 0;
            }
        }

        private void ClipVelocity()
        {
            m_velocity.X = Math.Min(m_velocity.X, m_maxVelocity);
            m_velocity.X = Math.Max(m_velocity.X, -m_maxVelocity);
            m_velocity.Y = Math.Min(m_velocity.Y, m_maxVelocity);
            m_velocity.Y = Math.Max(m_velocity.Y, -m_maxVelocity);
        }

        private void Reset()
        {
            // Between BeginUpdate and EndUpdate this does nothing. Otherwise it stops the glide,
            // releases capture and returns the view to the image's top-left corner.
            if (!m_updating)
            {
                m_timer.Enabled = false;
                Capture = false;
                m_velocity.X = m_velocity.Y = 0;
                m_offset.X = m_offset.Y = 0;
                Invalidate();
            }
        }

        private void CleanupBackBuffer()
        {
            if (m_backBufferBitmap != null)
            {
                m_backBufferBitmap.Dispose();
                m_backBufferBitmap = null;
                m_backBuffer.Dispose();
                m_backBuffer = null;
            }
        }

        private void CreateBackBuffer()
        {
            CleanupBackBuffer();
            // The buffer is sized to the whole control bounds and rectDestination covers all of
            // it, so both are rebuilt on every resize. A control with no area gets no buffer.
            if (Bounds.Width <= 0 || Bounds.Height <= 0) return;
            m_backBufferBitmap = new Bitmap(Bounds.Width, Bounds.Height);
            m_backBuffer = Graphics.FromImage(m_backBufferBitmap);
            rectDestination = new Rectangle(0, 0, m_backBufferBitmap.Width, m_backBufferBitmap.Height);

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Capture = true;
            m_mouseDown.X = e.X;
            m_mouseDown.Y = e.Y;
            m_mousePrev = m_mouseDown;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only a drag moves the view: OnMouseUp marks the release with a Y of -1.
            if (m_mouseDown.Y == -1) return;
            Point mouse = new Point(e.X, e.Y);
            // Dragging the finger left or up gives a positive delta, which moves the view right or
            // down in the image. Velocity is half the delta, truncated toward zero, so a 7 pixel
            // move gives 3 before clipping.
            int offsetX = m_mousePrev.X - mouse.X;
            int offsetY = m_mousePrev.Y - mouse.Y;

            m_velocity.X = offsetX / 2;
            m_velocity.Y = offsetY / 2;
            ClipVelocity();

            m_offset.Offset(offsetX, offsetY);
            ClipScrollPosition();

            m_mousePrev = mouse;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing starts the timer; the tick handler moves the view only while capture is
            // off.
            m_timer.Enabled = true;
            m_mouseDown.Y = -1;
            Capture = false;
            Invalidate();
        }

        /// <summary>
        /// Left empty so no separate background pass happens; OnPaint clears and draws everything
        /// through the back buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_backBuffer != null)
            {
                m_backBuffer.Clear(BackColor);

                // The source is a client-sized rectangle shifted by the scroll offset, and it is
                // copied to the buffer's origin.
                Rectangle rectSource = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
                rectSource.Offset(m_offset.X, m_offset.Y);

                if (this.Image != null)
                    m_backBuffer.DrawImage(this.Image, rectDestination, rectSource, GraphicsUnit.Pixel);
                e.Graphics.DrawImage(m_backBufferBitmap, 0, 0);
            }
            else
                base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CreateBackBuffer();
            Reset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                m_timer.Tick -= new EventHandler(m_timer_Tick);
                m_timer.Enabled = false;
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScrollImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ScrollImage";
            this.Size = new System.Drawing.Size(240, 150);
            this.ResumeLayout(false);
        }
    }
}
