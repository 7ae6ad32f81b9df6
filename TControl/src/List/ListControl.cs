/*
 * List of items drawn on the control's own surface, one row of ItemHeight pixels each: the image
 * at the left when one is given, the title over the description, a row given a colour filled with
 * it, and the selected row in the focus colours. Dragging moves the rows the way ScrollImage moves
 * its image: the offset follows the pointer and, after release, a 10 ms timer keeps adding the
 * velocity (at most MaxVelocity) and lets it decay, so every item can be brought into view. A tap,
 * a press and release that did not drag, makes the row under it SelectedItem and then raises
 * SelectedItemClicked. No child control covers the surface, so the control's own Click and
 * DoubleClick reach the screens that listen to them.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Shortcut = TControl.Helper.Shortcut;

#endregion

namespace TControl.List
{
    public class ListControl : UserControl
    {
        #region declarations

        /// <summary>
        /// The arrangement the designers ask for; every layout draws one item a row.
        /// </summary>
        public enum ListLayout
        {
            Vertical,
            Left,
            VBox
        }

        /// <summary>
        /// One row of the list; setting its title or description redraws the list at once.
        /// </summary>
        public class ListItem
        {
            private ListControl owner;
            private string title;
            private string description;
            private object value;
            internal Image Image;
            internal Color Color;

            internal ListItem(ListControl owner, string title, string description, Image image, Color color, object value)
            {
                this.owner = owner;
                this.title = title;
                this.description = description;
                this.value = value;
                Image = image;
                Color = color;
            }

            public string Title
            {
                get { return title; }
                set
                {
                    title = value;
                    owner.Invalidate();
                }
            }

            public string Description
            {
                get { return description; }
                set
                {
                    description = value;
                    owner.Invalidate();
                }
            }

            /// <summary>
            /// The very object given to AddItem.
            /// </summary>
            public object Value
            {
                get { return value; }
            }
        }

        /// <summary>
        /// Raised on a tap on an item, after the item has become SelectedItem.
        /// </summary>
        public event EventHandler SelectedItemClicked;

        private List<ListItem> items = new List<ListItem>();
        private ListItem selectedItem;
        private ListLayout layout;
        private int itemHeight = 40;
        private Color colorTitle;
        private Color colorDescription;
        private Font fontTitle;
        private Font fontDescription;

        private Timer m_timer = new Timer();
        private int m_maxVelocity = 15;
        private int m_timerCount;
        private int m_velocity;
        private int m_offset;
        private Point m_mouseDown = new Point(-1, -1);
        private Point m_mousePrev = new Point(-1, -1);
        private bool m_dragged;
        #endregion

        #region constructors and destructors
        public ListControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            m_timer.Interval = 10;
            m_timer.Tick += new EventHandler(m_timer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_timer.Tick -= new EventHandler(m_timer_Tick);
                m_timer.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region properties
        public new ListLayout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        /// <summary>
        /// Colour of the titles; Color.Empty draws them in ForeColor.
        /// </summary>
        public Color ColorTitle
        {
            get { return colorTitle; }
            set
            {
                colorTitle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Colour of the descriptions; Color.Empty draws them in ForeColor.
        /// </summary>
        public Color ColorDescription
        {
            get { return colorDescription; }
            set
            {
                colorDescription = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Font of the titles; null draws them in Font.
        /// </summary>
        public Font FontTitle
        {
            get { return fontTitle; }
            set
            {
                fontTitle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Font of the descriptions; null draws them in Font.
        /// </summary>
        public Font FontDescription
        {
            get { return fontDescription; }
            set
            {
                fontDescription = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Upper bound, in pixels per tick, of the glide after a drag.
        /// </summary>
        public int MaxVelocity
        {
            get { return m_maxVelocity; }
            set { m_maxVelocity = value; }
        }

        public int ItemHeight
        {
            get { return itemHeight; }
            set
            {
                itemHeight = value;
                ClipScrollPosition();
                Invalidate();
            }
        }

        /// <summary>
        /// The item last tapped; null when nothing is selected.
        /// </summary>
        public ListItem SelectedItem
        {
            get { return selectedItem; }
        }
        #endregion

        #region methods and functions
        public void AddItem(string title, string description)
        {
            AddItem(title, description, null, Color.Empty, null);
        }

        public void AddItem(string title, string description, object value)
        {
            AddItem(title, description, null, Color.Empty, value);
        }

        public void AddItem(string title, string description, Color color)
        {
            AddItem(title, description, null, color, null);
        }

        public void AddItem(string title, string description, Image image, object value)
        {
            AddItem(title, description, image, Color.Empty, value);
        }

        public void AddItem(string title, string description, Color color, object value)
        {
            AddItem(title, description, null, color, value);
        }

        private void AddItem(string title, string description, Image image, Color color, object value)
        {
            items.Add(new ListItem(this, title, description, image, color, value));
            Invalidate();
        }

        public void RemoveItem(ListItem item)
        {
            items.Remove(item);
            if (selectedItem == item)
            {
                selectedItem = null;
            }
            ClipScrollPosition();
            Invalidate();
        }

        /// <summary>
        /// Empties the list, clears the selection and scrolls back to the top.
        /// </summary>
        public void Clear()
        {
            items.Clear();
            selectedItem = null;
            m_timer.Enabled = false;
            m_velocity = 0;
            m_offset = 0;
            Invalidate();
        }

        /// <summary>
        /// Keeps the rows inside the control: the offset runs from 0 to the height of all rows less
        /// the client height, and the glide stops at either end.
        /// </summary>
        private void ClipScrollPosition()
        {
            int maxOffset = Math.Max(0, items.Count * itemHeight - ClientRectangle.Height);
            if (m_offset < 0)
            {
                m_offset = 0;
                m_velocity = 0;
            }
            else if (m_offset > maxOffset)
            {
                m_offset = maxOffset;
                m_velocity = 0;
            }
        }
        #endregion

        #region events
        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (m_velocity != 0)
            {
                m_offset += m_velocity;
                ClipScrollPosition();
                // Every tenth tick the velocity steps one pixel toward zero, as in ScrollImage.
                if (++m_timerCount % 10 == 0)
                {
                    m_velocity -= Math.Sign(m_velocity);
                }
                Invalidate();
            }
            if (m_velocity == 0)
            {
                m_timer.Enabled = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_timer.Enabled = false;
            m_velocity = 0;
            Capture = true;
            m_mouseDown = new Point(e.X, e.Y);
            m_mousePrev = m_mouseDown;
            m_dragged = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only a pressed pointer drags, and only once it has moved farther than the system
            // drag size; a smaller move still counts as a tap.
            if (m_mouseDown.Y == -1)
                return;
            if (Math.Abs(e.Y - m_mouseDown.Y) > SystemInformation.DragSize.Height)
                m_dragged = true;
            if (!m_dragged)
                return;

            // Dragging up gives a positive delta, which moves the view down the list.
            int offsetY = m_mousePrev.Y - e.Y;
            m_velocity = Math.Max(-m_maxVelocity, Math.Min(m_maxVelocity, offsetY / 2));
            m_offset += offsetY;
            ClipScrollPosition();
            m_mousePrev = new Point(e.X, e.Y);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool tapped = m_mouseDown.Y != -1 && !m_dragged;
            int index = (m_mouseDown.Y + m_offset) / itemHeight;
            m_mouseDown.Y = -1;
            Capture = false;
            if (!tapped)
            {
                // Releasing a drag starts the glide.
                m_timer.Enabled = true;
            }
            base.OnMouseUp(e);

            // A tap below the last item leaves the selection as it was.
            if (tapped && index < items.Count)
            {
                selectedItem = items[index];
                Invalidate();
                if (SelectedItemClicked != null)
                    SelectedItemClicked(this, EventArgs.Empty);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ClipScrollPosition();
        }
        #endregion

        #region view methods
        protected override void OnPaint(PaintEventArgs e)
        {
            Font titleFont = fontTitle ?? Font;
            Font descriptionFont = fontDescription ?? Font;
            int width = ClientRectangle.Width;

            // Only the rows that show between the offset and the bottom edge are drawn.
            for (int i = m_offset / itemHeight; i < items.Count && i * itemHeight - m_offset < ClientRectangle.Height; i++)
            {
                ListItem item = items[i];
                Rectangle row = new Rectangle(0, i * itemHeight - m_offset, width, itemHeight);
                bool selected = item == selectedItem;

                Color back = selected ? Shortcut.Media.ColorFocusBack : item.Color;
                if (!back.IsEmpty)
                {
                    using (SolidBrush brush = new SolidBrush(back))
                    {
                        e.Graphics.FillRectangle(brush, row);
                    }
                }

                int left = 2;
                if (item.Image != null)
                {
                    // The image keeps its size unless it is taller than the row, and sits centred
                    // in a square column at the left.
                    int size = Math.Min(item.Image.Height, itemHeight - 2);
                    e.Graphics.DrawImage(item.Image, new Rectangle(left, row.Y + (itemHeight - size) / 2, size, size));
                    left += size + 2;
                }

                // Without a description the title has the whole row.
                int titleHeight = string.IsNullOrEmpty(item.Description) ? itemHeight : titleFont.Height + 2;
                Color titleColor = selected ? Shortcut.Media.ColorFocusFore : (colorTitle.IsEmpty ? ForeColor : colorTitle);
                using (SolidBrush brush = new SolidBrush(titleColor))
                {
                    e.Graphics.DrawString(item.Title, titleFont, brush, new RectangleF(left, row.Y + 1, width - left, titleHeight));
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    Color descriptionColor = selected ? Shortcut.Media.ColorFocusFore : (colorDescription.IsEmpty ? ForeColor : colorDescription);
                    using (SolidBrush brush = new SolidBrush(descriptionColor))
                    {
                        e.Graphics.DrawString(item.Description, descriptionFont, brush, new RectangleF(left, row.Y + 1 + titleHeight, width - left, itemHeight - titleHeight - 1));
                    }
                }

                using (Pen pen = new Pen(Shortcut.Media.ColorListSeparator))
                {
                    e.Graphics.DrawLine(pen, 0, row.Bottom - 1, width, row.Bottom - 1);
                }
            }
            base.OnPaint(e);
        }
        #endregion
    }
}
