/*
 * A base screen with a title label docked at the top and a small logo in the corner. Its Text
 * property reads and writes the label rather than the control's own text. At runtime the
 * constructor applies theme colours and a logo image from Shortcut.Media. A CustomMenu is created
 * on first access to hold this screen's menu labels and identifier.
 */
using TControl;
using System.Windows.Forms;
using System.Drawing;
using ElveVio;
using TControl.Helper;
using Shortcut = TControl.Helper.Shortcut;
using DalvoTra.Helper;
using ElveVio.Helper;

namespace TControl
{
    public class DefaultForm:MasterUserControl
    {
       
        #region properties
        public override string Text
        {
            get
            {
                return titleLabel.Text;
            }
            set
            {
                titleLabel.Text = value;
            }
        }
        private CustomMenu customMenu;

        /// <summary>
        /// Created lazily, so each screen gets its own CustomMenu, and with it a fresh Guid, the
        /// first time it is read; assigning null makes the next read create another.
        /// </summary>
        public CustomMenu CustomMenu
        {
            get
            {
                if (customMenu == null)
                {
                    customMenu = new CustomMenu();
                }
                return customMenu;
            }
            set
            {
                customMenu = value;
            }
        }
        #endregion

        #region constructors and destructors
        private System.ComponentModel.IContainer components = null;
        private Label titleLabel;
        private System.Windows.Forms.PictureBox logoPictureBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Pending translations are saved when a screen is disposed; InitializeComponent
                // assigns components, so every screen reaches this save.
                if (Shortcut.Data.Database.Tables.Translation.RequireSave)
                {
                    Shortcut.Data.Database.Tables.Translation.Save();
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.titleLabel = new Label();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(240, 14);
            this.titleLabel.Text = "title";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Location = new System.Drawing.Point(-1, -1);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(24, 24);
            // 
            // DefaultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.titleLabel);
            this.Name = "DefaultForm";
            this.Size = new System.Drawing.Size(240, 268);
            this.ResumeLayout(false);

        }

        public DefaultForm()
        {
            InitializeComponent();
            // Theme colours and the logo are applied only at runtime, leaving the designer
            // defaults otherwise.
            if (Shortcut.Data.IsRuntime)
            {
                titleLabel.ForeColor = Shortcut.Media.ColorLabelFore;
                BackColor = Shortcut.Media.ColorListBack;
                logoPictureBox.Image = Shortcut.Media.Image("TorralixSmall");
            }
        }

        #endregion


    }

}
