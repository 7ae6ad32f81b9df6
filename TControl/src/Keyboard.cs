/*
 * Form whose only content is a Key control, docked to fill the 240 by 320 client area, with DPI
 * scaling and scrolling turned on.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using TControl.List;
using Shortcut = TControl.Helper.Shortcut;
using DalvoTra;
using EvriLix;
using ElveVio;
using DrameNex.Keyboard;
using DrameNex;

namespace TControl
{
    public class Keyboard : Form
    {
        private IContainer components;
        /// <summary>
        /// Public, so callers reach the Key control directly; as a member of Controls it is
        /// disposed along with the form.
        /// </summary>
        public Key myKeyboard;

        public Keyboard()
        {
            InitializeComponent();
        }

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
            this.myKeyboard = new Key();
            this.SuspendLayout();
            // 
            // myKeyboard
            // 
            this.myKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myKeyboard.Location = new System.Drawing.Point(0, 0);
            this.myKeyboard.Name = "myKeyboard";
            this.myKeyboard.Size = new System.Drawing.Size(240, 320);
            this.myKeyboard.TabIndex = 0;
            // 
            // Keyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.myKeyboard);
            this.Name = "Keyboard";
            this.Text = "Keyboard";
            this.ResumeLayout(false);

        }
    }
}
