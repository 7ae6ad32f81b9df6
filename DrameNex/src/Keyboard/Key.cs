/*
 * Draws a touch keyboard into an off-screen bitmap and turns mouse presses on it into edits of the
 * text box above it. OnPaint, when needRefresh and Recompute are both set, splits the area under
 * the text box into a bottom third for the function keys held in Session.FunctionButtons and a
 * middle band of rows of equal-width keys for the current page; other paints only copy the bitmap.
 * A press hit-tests the keys and highlights the match, and the release restores it and inserts
 * text, moves the caret, deletes, changes page with wraparound, or passes the text to
 * CastResponse.
 */
namespace DrameNex.Keyboard
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using DrameNex.Internal;
    using DrameNex.Helper;

    public class Key : UserControl
    {
        //Variables globales

        public dvGeneralEvent CastResponse;

        /// <summary>
        /// Set by resize and page changes; while true, the next qualifying paint lays the keys out
        /// again, and the Profile and FunctionRectangle getters reload their values.
        /// </summary>
        public bool Recompute = true;

        //Variables privadas
        private Bitmap bmDoubleBuffer;
        private GradientFill.FillDirection gradientFillDirection = GradientFill.FillDirection.TopToBottom;
        private Color borderColor = Color.White;
        private Color borderFocusColor = Color.Black;
        private Color gradientStartColor = Color.White;
        private Color gradientEndColor = Color.Black;
        private Color standardColor = Color.White;
        private Font standardFont = new Font("Verdana", 10, FontStyle.Regular);
        /// <summary>
        /// Pixel gap between the bottom of the text box and the top of the key area, used in every
        /// layout calculation.
        /// </summary>
        private int separator = 1;
        private bool useGradient = false;
        /// <summary>
        /// False after a full redraw, so later paints only copy the bitmap and any highlight drawn
        /// into it stays visible until it is redrawn.
        /// </summary>
        private bool needRefresh = true;
        private StringFormat standardStringFormat;
        private StringFormat upperStringFormat;
        private Rectangle functionRectangle = new Rectangle();
        private Profile profile;
        private SubProfile subProfile;
        private SubProfile nextSubProfile;
        /// <summary>
        /// The key found under the last press, kept so the release acts on the same key even if the
        /// pointer has moved.
        /// </summary>
        private Button lastButton;

        public Key()
        {
            InitializeComponent();
        }

        #region Properties

        public string DisplayTitle
        {
            get { return this.titleLabel.Text; }
            set { this.titleLabel.Text = value; }
        }

        /// <summary>
        /// Setting the text puts the caret at the end, so the next key press appends instead of
        /// inserting at the start.
        /// </summary>
        public string Value
        {
            get { return this.valueTextBox.Text; }
            set
            {
                this.valueTextBox.Text = value;

                if (!string.IsNullOrEmpty(this.valueTextBox.Text))
                {
                    this.valueTextBox.SelectionStart = this.valueTextBox.Text.Length;
                }
            }
        }

        /// <summary>
        /// Built on first use at the client size at that moment; the setter disposes the old bitmap
        /// before replacing it.
        /// </summary>
        private Bitmap DoubleBufferImage
        {
            get
            {
                if (this.bmDoubleBuffer == null)
                {
                    this.bmDoubleBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                }

                return bmDoubleBuffer;
            }
            set
            {
                if (this.bmDoubleBuffer != null)
                {
                    this.bmDoubleBuffer.Dispose();
                }

                this.bmDoubleBuffer = value;
            }
        }

        public bool UseGradient
        {
            get { return this.useGradient; }
            set { this.useGradient = value; }
        }

        public GradientFill.FillDirection GradientFillDirection
        {
            get { return this.gradientFillDirection; }
            set { this.gradientFillDirection = value; }
        }

        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }

        public Color BorderFocusColor
        {
            get { return this.borderFocusColor; }
            set { this.borderFocusColor = value; }
        }

        public Color GradientStartColor
        {
            get { return this.gradientStartColor; }
            set { this.gradientStartColor = value; }
        }

        public Color GradientEndColor
        {
            get { return this.gradientEndColor; }
            set { this.gradientEndColor = value; }
        }

        public Color StandardColor
        {
            get { return this.standardColor; }
            set { this.standardColor = value; }
        }

        public Font StandardFont
        {
            get { return this.standardFont; }
            set { this.standardFont = value; }
        }

        /// <summary>
        /// Built on first use as centred in both directions with NoClip, and used for every key
        /// label.
        /// </summary>
        public StringFormat StandardStringFormat
        {
            get
            {
                if (this.standardStringFormat == null)
                {
                    this.standardStringFormat = new StringFormat(StringFormatFlags.NoClip);
                    this.standardStringFormat.Alignment = StringAlignment.Center;
                    this.standardStringFormat.LineAlignment = StringAlignment.Center;
                }

                return this.standardStringFormat;
            }
            set { this.standardStringFormat = value; }
        }

        /// <summary>
        /// Built on first use as right-aligned with the default top line alignment.
        /// </summary>
        public StringFormat UpperStringFormat
        {
            get
            {
                if (upperStringFormat == null)
                {
                    this.upperStringFormat = new StringFormat(StringFormatFlags.NoClip);
                    this.upperStringFormat.Alignment = StringAlignment.Far;
                }

                return this.upperStringFormat;
            }
            set { this.upperStringFormat = value; }
        }

        /// <summary>
        /// With &amp;&amp; binding tighter than ||, this recalculates when the rectangle is still
        /// empty or when Recompute is set.
        /// </summary>
        public Rectangle FunctionRectangle
        {
            get
            {
                if (this.functionRectangle.Width == 0 && this.functionRectangle.Height == 0 || this.Recompute)
                {
                    // The function area is a third of the height below the text box. At the
                    // default 240x150 size the text box ends at 41, so (150 - 42) / 3 = 36, giving
                    // (0, 114, 240, 36).
                    int height = (this.Height - ((this.valueTextBox.Top + this.valueTextBox.Height) + this.separator)) / 3;
                    this.functionRectangle = new Rectangle(0, this.Height - height, this.Width, height);
                }

                return this.functionRectangle;
            }
            set { this.functionRectangle = value; }
        }

        /// <summary>
        /// While Recompute is true, each read reloads the profile from Session; the page goes back
        /// to the first one only when it is not one of that profile's pages.
        /// </summary>
        private Profile Profile
        {
            get
            {
                if (this.profile == null || this.Recompute)
                {
                    this.profile = Helper.Session.CurrentKeyboardProfile;
                    if (!this.profile.SubProfiles.Contains(this.subProfile)) this.SubProfile = this.profile.SubProfiles[0];
                }

                return this.profile;
            }
            set { this.profile = value; }
        }

        /// <summary>
        /// SubProfile must be assigned, through SetSubProfile or this setter, before the first
        /// paint, because OnPaint reads it directly. Assigning it marks both flags so the next
        /// paint lays out and redraws everything.
        /// </summary>
        public SubProfile SubProfile
        {
            get { return this.subProfile; }
            set
            {
                this.subProfile = value;
                this.needRefresh = true;
                this.Recompute = true;
            }
        }

        public SubProfile NextSubProfile
        {
            get { return this.nextSubProfile; }
            set { this.nextSubProfile = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Picks the page whose Name equals key, falling back to the first page when no name
        /// matches.
        /// </summary>
        public void SetSubProfile(string key)
        {
            IEnumerable<SubProfile> keyMatches = from subprofiles in this.Profile.SubProfiles
                                                 where subprofiles.Name.Equals(key)
                                                 select subprofiles;

            if (keyMatches.Count() <= 0)
            {
                this.SubProfile = this.Profile.SubProfiles[0];
                return;
            }

            // This indexes the list by the match's Index, so each page's Index must equal its
            // position in SubProfiles; the rollup and rolldown keys rely on the same rule.
            this.SubProfile = this.Profile.SubProfiles[keyMatches.First().Index];
        }

        //Realiza los calculos de los rectangulos de los botones solo lo realiza al cambiar de perfil
        private void RenderButtons(SubProfile subProfile)
        {
            // The key area lies between the text box and the function area. At the default size it
            // starts at 42 and is 150 - (42 + 36) = 72 pixels tall.
            Rectangle renderArea = new Rectangle(0, this.valueTextBox.Top + this.valueTextBox.Height + this.separator, this.Width, this.Height - ((this.valueTextBox.Top + this.valueTextBox.Height + this.separator) + this.FunctionRectangle.Height));
            // Integer division drops the remainder, so unused pixels collect below the last row.
            // With 72 pixels and 4 rows each row is 18 pixels tall.
            int rowHeight = renderArea.Height / subProfile.Rows;

            for (int row = 0; row < subProfile.Rows; row++)
            {
                Rectangle rowRectangle = new Rectangle(0, renderArea.Top + row * rowHeight, this.Width, rowHeight);

                //Calculamos los valores de los botones que estan en la posicion "row" actual, y ordenamos por la posicion.
                IOrderedEnumerable<Button> rowButtons = from buttons in subProfile.Buttons
                                                        where buttons.Row.Equals(row)
                                                        orderby buttons.Position
                                                        select buttons;

                // Every row from 0 to Rows - 1 must contain at least one key, or this divides by
                // zero. With 10 keys on a 240-wide control each key is 24 wide, and leftover
                // pixels stay empty on the right.
                int buttonWidth = this.Width / rowButtons.Count();

                // rowButtons is a deferred query, so Count and ElementAt run it again on each
                // pass; the key order comes from Position.
                for (int j = 0; j < rowButtons.Count(); j++)
                {
                    Button button = rowButtons.ElementAt(j);
                    button.Rectangle = new Rectangle(j * buttonWidth, rowRectangle.Top, buttonWidth, rowHeight);
                }
            }

            subProfile.IsRendered = true;
        }

        private void DrawFunctions()
        {
            // Function keys are drawn before the page keys so the page keys paint over any shared
            // edge.
            Graphics graphics = Graphics.FromImage(this.DoubleBufferImage);

            // The keys are created only while the shared list is empty; OnResize empties it, so
            // their rectangles follow the control's size.
            if (Session.FunctionButtons.Count <= 0)
            {
                // Two rows of half the function height. With W = 240 and H = 36: rollup
                // (0,114,60,18), rolldown (0,132,60,18), space (60,114,120,18), left
                // (60,132,60,18), right (120,132,60,18), return (180,114,60,18) and back
                // (180,132,60,18).
                Session.FunctionButtons.Add(new Button("rollup", new Rectangle(this.FunctionRectangle.Left, this.FunctionRectangle.Top, this.FunctionRectangle.Width / 4, this.FunctionRectangle.Height / 2), true));
                Session.FunctionButtons.Add(new Button("rolldown", new Rectangle(this.FunctionRectangle.Left, this.FunctionRectangle.Top + this.FunctionRectangle.Height / 2, this.FunctionRectangle.Width / 4, this.FunctionRectangle.Height / 2), true));
                Session.FunctionButtons.Add(new Button(" ", new Rectangle(this.FunctionRectangle.Width / 4, this.FunctionRectangle.Top, this.FunctionRectangle.Width - this.FunctionRectangle.Width / 2, this.FunctionRectangle.Height / 2), true));
                Session.FunctionButtons.Add(new Button("left", new Rectangle(this.FunctionRectangle.Width / 4, this.FunctionRectangle.Top + this.FunctionRectangle.Height / 2, this.FunctionRectangle.Width / 4, this.FunctionRectangle.Height / 2), true));
                Session.FunctionButtons.Add(new Button("right", new Rectangle((this.FunctionRectangle.Width / 4) * 2, this.FunctionRectangle.Top + this.FunctionRectangle.Height / 2, this.FunctionRectangle.Width / 4, this.FunctionRectangle.Height / 2), true));
                Session.FunctionButtons.Add(new Button("return", new Rectangle(this.FunctionRectangle.Width - this.FunctionRectangle.Width / 4, this.FunctionRectangle.Top, this.FunctionRectangle.Width / 4, this.FunctionRectangle.Height / 2), true));
                Session.FunctionButtons.Add(new Button("back", new Rectangle(this.FunctionRectangle.Width - this.FunctionRectangle.Width / 4, this.FunctionRectangle.Top + this.FunctionRectangle.Height / 2, this.FunctionRectangle.Width / 4, this.FunctionRectangle.Height / 2), true));
            }

            foreach (Button button in Session.FunctionButtons)
            {
                GradientFill.Fill(graphics, button.Rectangle, this.GradientStartColor, this.GradientEndColor, this.GradientFillDirection);
                graphics.DrawRectangle(new Pen(this.BorderColor), button.Rectangle);

                // Keys with an image are drawn at its full size from the top-left corner without
                // scaling; the others show their Key text.
                if (button.Image != null)
                {
                    graphics.DrawImage(button.Image, button.Rectangle.Left, button.Rectangle.Top, new Rectangle(0, 0, button.Image.Width, button.Image.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    graphics.DrawString(button.Key, this.StandardFont, new SolidBrush(this.StandardColor), button.Rectangle, this.StandardStringFormat);
                }
            }
        }

        //Renderiza todos los botones
        private void DrawButtons()
        {
            Graphics graphics = Graphics.FromImage(this.DoubleBufferImage);

            // Only the current page is drawn; its rectangles must already be set by RenderButtons.
            foreach (Button button in this.SubProfile.Buttons)
            {
                GradientFill.Fill(graphics, button.Rectangle, this.GradientStartColor, this.GradientEndColor, this.GradientFillDirection);
                graphics.DrawRectangle(new Pen(this.BorderColor), button.Rectangle);
                graphics.DrawString(button.Key, this.StandardFont, new SolidBrush(this.StandardColor), button.Rectangle, this.StandardStringFormat);
            }
        }

        //Da iluminacion a los botones al mantener el click presionado
        private void FocusButton(Button button, bool focus)
        {
            Graphics graphics = Graphics.FromImage(this.DoubleBufferImage);

            // The highlight swaps the gradient's start and end colours and uses the focus border,
            // and the release redraws the key with the normal order.
            GradientFill.Fill(graphics, button.Rectangle, focus ? this.GradientEndColor : this.GradientStartColor, focus ? this.GradientStartColor : this.GradientEndColor, this.GradientFillDirection);
            graphics.DrawRectangle(new Pen(focus ? this.BorderFocusColor : this.BorderColor), button.Rectangle);

            if (button.Image == null)
            {
                // The highlighted label switches weight, bold for a regular font and regular for a
                // bold one. The comparison with Bold is exact, so any other style combination
                // becomes bold.
                Font standardFont = focus ? new Font(this.StandardFont.Name, this.StandardFont.Size, this.StandardFont.Style == FontStyle.Bold ? FontStyle.Regular : FontStyle.Bold) : this.StandardFont;
                graphics.DrawString(button.Key, standardFont, new SolidBrush(this.StandardColor), button.Rectangle, this.StandardStringFormat);
            }
            else
            {
                graphics.DrawImage(button.Image, button.Rectangle.Left, button.Rectangle.Top, new Rectangle(0, 0, button.Image.Width, button.Image.Height), GraphicsUnit.Pixel);
            }

            // needRefresh is normally false at this point, so the paint only copies the bitmap and
            // shows this single key's change.
            this.Invalidate();
        }

        private void AddCharacter(string character)
        {
            // With the caret at the end the key is appended. Otherwise it is spliced in at the
            // caret and any selected range is left in place: "abd" with the caret at 2 plus "c"
            // gives "abcd" with the caret at 3.
            if (this.valueTextBox.SelectionStart == this.valueTextBox.Text.Length)
            {
                this.valueTextBox.Text = this.valueTextBox.Text + character;
                // Assigning Text resets the caret, so the position is restored after each change.
                this.valueTextBox.SelectionStart = this.valueTextBox.Text.Length;
            }
            else
            {
                int currentPosition = this.valueTextBox.SelectionStart;
                this.valueTextBox.Text = string.Format("{0}{1}{2}", this.valueTextBox.Text.Substring(0, currentPosition), character, this.valueTextBox.Text.Substring(currentPosition, this.valueTextBox.Text.Length - currentPosition));
                this.valueTextBox.SelectionStart = currentPosition + character.Length;
            }
        }

        private void RemoveCharacter()
        {
            if (string.IsNullOrEmpty(this.valueTextBox.Text))
            {
                return;
            }

            int currentPosition = this.valueTextBox.SelectionStart;

            // Nothing lies before the caret at position 0, so there is nothing to delete.
            if (currentPosition <= 0)
            {
                return;
            }

            // Deletes the character just before the caret: "abcd" with the caret at 2 becomes
            // "acd". The caret then goes to the end of the text, not to the place of the deletion.
            this.valueTextBox.Text = string.Format("{0}{1}", this.valueTextBox.Text.Substring(0, currentPosition - 1), this.valueTextBox.Text.Substring(currentPosition, this.valueTextBox.Text.Length - currentPosition));
            this.valueTextBox.SelectionStart = this.valueTextBox.Text.Length;
        }

        #endregion Methods

        #region Overridden methods

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The next paint draws a new bitmap of the new size with the keys laid out again.
            this.Recompute = true;
            this.needRefresh = true;
            this.DoubleBufferImage = null;
            Session.FunctionButtons = null;
            this.Invalidate();
        }

        /// <summary>
        /// Left empty so the base background erase does not run; the buffered image painted in
        /// OnPaint covers the control.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.needRefresh)
            {
                // Relayout clears the whole bitmap to BackColor first, so keys from the previous
                // page don't show through.
                if (this.Recompute)
                {
                    Graphics graphics = Graphics.FromImage(this.DoubleBufferImage);
                    graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);

                    this.RenderButtons(this.SubProfile);
                    this.Recompute = false;
                }

                // Both passes draw on every full refresh, even without relayout, to restore keys
                // that a highlight changed.
                this.DrawFunctions();
                this.DrawButtons();

                this.needRefresh = false;
            }

            e.Graphics.DrawImage(this.DoubleBufferImage, 0, 0);
        }

        #region Mouse handlers

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Bounds are inclusive, so a point on a shared edge matches two keys. Union keeps
            // function keys first and then the page keys in list order, and First takes the
            // earliest of them.
            this.lastButton = null;
            IEnumerable<Button> pressedButtons = from items in Session.FunctionButtons.Union(this.SubProfile.Buttons)
                                                 where items.Rectangle.X <= e.X
                                                    && items.Rectangle.X + items.Rectangle.Width >= e.X
                                                    && items.Rectangle.Y <= e.Y
                                                    && items.Rectangle.Y + items.Rectangle.Height >= e.Y
                                                 select items;

            if (pressedButtons.Count() > 0)
            {
                this.lastButton = pressedButtons.First();

                this.FocusButton(this.lastButton, true);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // lastButton is null when the press landed on no key.
            if (this.lastButton == null)
            {
                return;
            }

            // The key is restored to its normal look before the action runs, because a page change
            // repaints everything afterwards.
            this.FocusButton(this.lastButton, false);

            if (this.lastButton.IsFunction)
            {
                // Space is a function key because of its place in the function area, but it types
                // like a character key.
                if (this.lastButton.Key == " ")
                {
                    this.AddCharacter(this.lastButton.Key);
                }
                else if (this.lastButton.Key == "return")
                {
                    // The text is passed on as it is; the box is not cleared afterwards.
                    if (this.CastResponse != null)
                    {
                        this.CastResponse(this.valueTextBox.Text);
                    }
                }
                else if (this.lastButton.Key == "rollup")
                {
                    // Pages wrap forward: with three pages at indexes 0, 1 and 2, going up from 2
                    // returns to 0.
                    if (this.SubProfile.Index == this.Profile.SubProfiles.Count - 1)
                    {
                        this.SubProfile = this.Profile.SubProfiles[0];
                    }
                    else
                    {
                        this.SubProfile = this.Profile.SubProfiles[this.SubProfile.Index + 1];
                    }

                    this.Recompute = true;
                    this.needRefresh = true;
                }
                else if (this.lastButton.Key == "rolldown")
                {
                    // Pages wrap backward: going down from 0 with three pages selects index 2.
                    if (this.SubProfile.Index == 0)
                    {
                        this.SubProfile = this.Profile.SubProfiles[this.Profile.SubProfiles.Count - 1];
                    }
                    else
                    {
                        this.SubProfile = this.Profile.SubProfiles[this.SubProfile.Index - 1];
                    }

                    this.Recompute = true;
                    this.needRefresh = true;
                }
                else if (this.lastButton.Key == "left")
                {
                    // Select with length 0 moves the caret one step and clears any selection; at
                    // either end of the text the key does nothing.
                    if (this.valueTextBox.Text.Length > 0 && this.valueTextBox.SelectionStart > 0)
                    {
                        this.valueTextBox.Select(this.valueTextBox.SelectionStart - 1, 0);
                    }
                }
                else if (this.lastButton.Key == "right")
                {
                    if (this.valueTextBox.Text.Length > 0 && this.valueTextBox.SelectionStart < this.valueTextBox.Text.Length)
                    {
                        this.valueTextBox.Select(this.valueTextBox.SelectionStart + 1, 0);
                    }
                }
                else if (this.lastButton.Key == "back")
                {
                    this.RemoveCharacter();
                }
                else if (this.lastButton.Key == "setting")
                {
                }
            }
            else
            {
                // A page key inserts its Key string, which can be more than one character, at the
                // caret.
                this.AddCharacter(this.lastButton.Key);
            }

            // Repaints the control; after a page change this runs the full relayout, and otherwise
            // it only copies the bitmap.
            this.Invalidate();
        }

        #endregion Mouse handlers

        /// <summary>
        /// Releases the designer component container before the base control's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Overridden methods

        #region Windows Form Designer generated code

        //Variables privadas del diseño del Formulario.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The layout math reads only the text box's Top and Height, so changing these designer
        /// controls moves the whole key area.
        /// </summary>
        private Label titleLabel;
        private TextBox valueTextBox;

        // NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento
        // Puede modificarse utilizando el Diseñador de Windows Forms.
        // No lo modifique con el editor de código.

        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.valueTextBox = new TextBox();
            this.SuspendLayout();

            //
            //titleLabel
            //
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Location = new Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(240, 20);

            //
            //valueTextBox
            //
            this.valueTextBox.Dock = DockStyle.Top;
            this.valueTextBox.Location = new Point(0, 20);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new Size(240, 21);
            this.valueTextBox.TabIndex = 15;

            //
            //Key
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.valueTextBox);
            this.Controls.Add(this.titleLabel);
            this.Name = "Key";
            this.Size = new Size(240, 150);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
