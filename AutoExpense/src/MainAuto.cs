/*
 * Lets the user choose a vehicle and a driver before the main screen opens. Init fills both combo
 * boxes from the database tables. If no vehicle exists, it opens a vehicle detail form instead. If
 * vehicles exist but no driver does, it opens a driver detail form. Each detail form has its
 * CastRefresh wired back to Init, so the lists are rebuilt from that form. RightMenu checks that
 * both combos have a selection, stores the chosen rows in Shortcut.Data and opens Main. The
 * CastOpen and CastClose setters pass the same handlers to both combo boxes, so the combos raise
 * the form's open and close events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using ElveVio;
using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;
using AutoExpense.List;
using DalvoTra.Tables;
using AutoExpense.Detail;
using AutoRow = DalvoTra.Tables.Auto.AutoRow;
using DriverRow = DalvoTra.Tables.Driver.DriverRow;

namespace AutoExpense
{
    public partial class MainAuto : DefaultForm, InterfaceForm
    {
        #region Constructor

        public MainAuto()
        {
            InitializeComponent();

            // Design and translation read Shortcut media and translation data, so they run only
            // when Shortcut.Data.IsRuntime is true; otherwise the form keeps the static layout
            // from InitializeComponent.
            if (Shortcut.Data.IsRuntime)
            {
                PerformDesign();
                PerformTranslation();
            }
        }

        #region Control

        /// <summary>
        /// Hides the base property so that setting it also passes the handler to both combo boxes;
        /// an assignment made through a reference typed as the base class calls only the base
        /// setter and skips the combos.
        /// </summary>
        public new dvGeneralEvent CastOpen
        {
            get
            {
                return base.CastOpen;
            }
            set
            {
                base.CastOpen = value;
                autoComboBox.CastOpen = value;
                driverComboBox.CastOpen = value;
            }
        }

        public new dvGeneralEvent CastClose
        {
            get
            {
                return base.CastClose;
            }
            set
            {
                base.CastClose = value;
                autoComboBox.CastClose = value;
                driverComboBox.CastClose = value;
            }
        }

        #endregion

        #endregion

        #region Method

        #region InterfaceForm

        /// <summary>
        /// Prepare screen with labels, button and data environment
        /// </summary>
        /// <param name="source">Data to be passed</param>
        public void Init(object source)
        {
            //Perform combobox list
            autoComboBox.ComboItems = Shortcut.Data.Database.Tables.Auto.AsComboItems;
            driverComboBox.ComboItems = Shortcut.Data.Database.Tables.Driver.AsComboItems;

            // With no vehicle there is nothing to select, so a blank vehicle row is opened for
            // editing, and the driver check below is skipped until a later Init finds at least one
            // vehicle.
            if (autoComboBox.ComboItems.Count <= 0)
            {
                AutoRow autoForEdition = Shortcut.Data.Database.Tables.Auto.NewAutoRow();
                AutoExpense.Detail.Auto auto = new AutoExpense.Detail.Auto(autoForEdition);
                auto.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
                auto.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("Save");
                auto.CastClose += CastClose;
                auto.CastOpen += CastOpen;
                auto.CastRefresh += Init;
                auto.CastContextMenu += CastContextMenu;
                CastOpen(auto);
            }
            else
            {
                // Preselects the vehicle kept in Shortcut.Data.Auto, which RightMenu sets after a
                // successful choice.
                if (Shortcut.Data.Auto != null)
                {
                    autoComboBox.SetItemByValue(Shortcut.Data.Auto.IDAuto);
                }
                
                // Runs only when vehicles exist, so an empty database asks for a vehicle first and
                // for a driver on a following Init.
                if (driverComboBox.ComboItems.Count <= 0)
                {
                    DriverRow driverForEdition = Shortcut.Data.Database.Tables.Driver.NewDriverRow();
                    AutoExpense.Detail.Driver driver = new AutoExpense.Detail.Driver(driverForEdition);
                    driver.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
                    driver.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("Save");
                    driver.CastClose += CastClose;
                    driver.CastOpen += CastOpen;
                    driver.CastRefresh += Init;
                    driver.CastContextMenu += CastContextMenu;
                    CastOpen(driver);
                }
                else
                {
                    if (Shortcut.Data.Driver != null)
                    {
                        driverComboBox.SetItemByValue(Shortcut.Data.Driver.IDDriver);
                    }
                }
            }
        }

        /// <summary>
        /// Perform design using some part of shortcuts
        /// </summary>
        private void PerformDesign()
        {
            logoPictureBox.Image = Shortcut.Media.Image("Torralix");
            autoComboBox.Image = Shortcut.Media.Image("Down");
            driverComboBox.Image = autoComboBox.Image;
        }

        /// <summary>
        /// Perform left menu behaviors
        /// </summary>
        public void LeftMenu()
        {
        }

        /// <summary>
        /// Perform right menu behaviors
        /// </summary>
        public void RightMenu()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Clears markers left by an earlier attempt so only the current failures are shown.
            TControl.ErrorProvider.ClearErrors();
            // Both combos are checked before returning, so with nothing selected in either one
            // both get a DataNonValid marker at once.
            bool ok = true;

            if (autoComboBox.SelectedItem == null)
            {
                TControl.ErrorProvider.SetError(autoComboBox, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
                ok = false;
            }

            if (driverComboBox.SelectedItem == null)
            {
                TControl.ErrorProvider.SetError(driverComboBox, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
                ok = false;
            }

            if (!ok)
            {
                // The wait cursor was set above, so the early return must restore it itself.
                Cursor.Current = Cursors.Default;
                return;
            }

            // The unboxing casts throw InvalidCastException if an item's Value is not a boxed
            // long.
            Shortcut.Data.Auto = Shortcut.Data.Database.Tables.Auto.FindByID((long)autoComboBox.SelectedItem.Value);
            Shortcut.Data.Driver = Shortcut.Data.Database.Tables.Driver.FindByID((long)driverComboBox.SelectedItem.Value);

            // Main is given only a left menu label, and its open, close and context menu events
            // are forwarded to this form's handlers.
            Main screen = new Main();
            screen.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            screen.CastOpen += CastOpen;
            screen.CastClose += CastClose;
            screen.CastContextMenu += CastContextMenu;
            CastOpen(screen);

            LeftMenu();
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Perfoem translation from Database
        /// </summary>
        public void PerformTranslation()
        {
            // Repeats the constructor's runtime check so the method can also be called directly
            // without touching translation data at design time.
            if (!Shortcut.Data.IsRuntime)
            {
                return;
            }
            // The window title is fixed and is not passed through Translate.
            Text = "AutoExpense";
            autoLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Auto");
            driverLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Driver");
        }
        #endregion

        #endregion 

        #region Attribute

        #region Designer
             
            private System.ComponentModel.IContainer components;
            private TControl.ComboBox autoComboBox;
            private TControl.ComboBox driverComboBox;
            private TControl.Label autoLabel;
            private TControl.Label driverLabel;
            private PictureBox logoPictureBox;

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Stacks the logo, then a label and combo pair for the vehicle and then for the
            /// driver, all 234 px wide and anchored left and right; each SetChildIndex moves a
            /// control to the front, so logoPictureBox, set last, ends on top.
            /// </summary>
            private void InitializeComponent()
            {
                this.autoComboBox = new TControl.ComboBox();
                this.driverComboBox = new TControl.ComboBox();
                this.autoLabel = new TControl.Label();
                this.driverLabel = new TControl.Label();
                this.logoPictureBox = new System.Windows.Forms.PictureBox();
                this.SuspendLayout();
                // 
                // autoComboBox
                // 
                this.autoComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                this.autoComboBox.Location = new System.Drawing.Point(3, 138);
                this.autoComboBox.Name = "autoComboBox";
                this.autoComboBox.ShowValue = false;
                this.autoComboBox.Size = new System.Drawing.Size(234, 24);
                this.autoComboBox.TabIndex = 1;
                // 
                // driverComboBox
                // 
                this.driverComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                this.driverComboBox.Location = new System.Drawing.Point(3, 188);
                this.driverComboBox.Name = "driverComboBox";
                this.driverComboBox.ShowValue = false;
                this.driverComboBox.Size = new System.Drawing.Size(234, 24);
                this.driverComboBox.TabIndex = 2;
                // 
                // autoLabel
                // 
                this.autoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                this.autoLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                this.autoLabel.ForeColor = System.Drawing.Color.White;
                this.autoLabel.Location = new System.Drawing.Point(3, 116);
                this.autoLabel.Name = "autoLabel";
                this.autoLabel.Size = new System.Drawing.Size(234, 19);
                this.autoLabel.Text = "Auto";
                // 
                // driverLabel
                // 
                this.driverLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                this.driverLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                this.driverLabel.ForeColor = System.Drawing.Color.White;
                this.driverLabel.Location = new System.Drawing.Point(3, 166);
                this.driverLabel.Name = "driverLabel";
                this.driverLabel.Size = new System.Drawing.Size(234, 19);
                this.driverLabel.Text = "Driver";
                // 
                // logoPictureBox
                // 
                this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                this.logoPictureBox.Location = new System.Drawing.Point(3, 57);
                this.logoPictureBox.Name = "logoPictureBox";
                this.logoPictureBox.Size = new System.Drawing.Size(234, 50);
                this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                // 
                // MainAuto
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                this.Controls.Add(this.logoPictureBox);
                this.Controls.Add(this.driverLabel);
                this.Controls.Add(this.autoLabel);
                this.Controls.Add(this.driverComboBox);
                this.Controls.Add(this.autoComboBox);
                this.Name = "MainAuto";
                this.Controls.SetChildIndex(this.autoComboBox, 0);
                this.Controls.SetChildIndex(this.driverComboBox, 0);
                this.Controls.SetChildIndex(this.autoLabel, 0);
                this.Controls.SetChildIndex(this.driverLabel, 0);
                this.Controls.SetChildIndex(this.logoPictureBox, 0);
                this.ResumeLayout(false);

            }
        #endregion

        #endregion
    }
}
