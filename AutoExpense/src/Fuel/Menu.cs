/*
 * Provides the fuel menu for the current vehicle, with one action that starts a new fuel entry and
 * one that lists entries between two dates picked on the form. The constructor builds the controls
 * and, at runtime only, sets images, translated texts and default dates in that order. The form's
 * open and close callbacks are passed on to both date pickers and to each child form it creates,
 * so child forms open and close through the same handlers the host gave this form. The list action
 * checks the date range before opening the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveVio;
using TControl;
using EvriLix;
using System.Drawing.Drawing2D;
using DalvoTra.Helper;
using AutoExpense.Helper;
using DalvoTra.Tables;
using DalvoTra;
using Shortcut = AutoExpense.Helper.Shortcut;

namespace AutoExpense.Fuel
{
    public class
         Menu : DefaultForm, InterfaceForm
    {
        #region Form elements 
        public eOrientation Orientation;

        private System.ComponentModel.IContainer components;
        private TControl.MenuItem newFuelEntryMenuItem;
        private TControl.MenuItem listMenuItem;
        private DateTimePickerControl startingWithDateTimePickerControl;
        private DateTimePickerControl endingWithDateTimePickerControl;
        private TControl.Label startingWithLabel;
        private TControl.Label endingWithLabel;

        #region Constructors/Initialization and Destruction
        public Menu() {
            InitializeComponent();

            // Images, translations and dates come from the running application's data, so the
            // designer only gets the fixed layout from InitializeComponent.
            if (Shortcut.Data.IsRuntime)
            {
                PerformDesign();
                PerformTranslation();
                SetAndLinkData();
            }
        }

        void SetAndLinkData()
        {
            if (!Shortcut.Data.IsRuntime)
                return;

            startingWithDateTimePickerControl.DateDisplay = DalvoTra.Helper.Session.eDateDisplay.DateShortFormat;
            // The range starts at midnight on the first day of the current month; a day such as
            // the 15th gives the 1st at 00:00:00.
            startingWithDateTimePickerControl.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1, 0, 0, 0);

            endingWithDateTimePickerControl.DateDisplay = DalvoTra.Helper.Session.eDateDisplay.DateShortFormat;
            // The range ends at 23:59:59 today, so entries made later today still fall before the
            // end value.
            endingWithDateTimePickerControl.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Removes the handlers that the CastOpen and CastClose setters added to the
                // pickers, using the delegate the base form currently holds; this runs only when
                // disposing and components exist.
                startingWithDateTimePickerControl.CastOpen -= base.CastOpen;
                endingWithDateTimePickerControl.CastOpen -= base.CastOpen;
                startingWithDateTimePickerControl.CastClose -= base.CastClose;
                endingWithDateTimePickerControl.CastClose -= base.CastClose;
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Data
        #endregion
        #region Form data
        /// <summary>
        /// Hides the base property: setting it stores the handler on the base form and also
        /// subscribes it to both pickers, so a picker's popup opens through the same handler. Each
        /// assignment adds another subscription on the pickers.
        /// </summary>
        public new dvGeneralEvent
            CastOpen
        {
            set
            {
                base.CastOpen = value;
                startingWithDateTimePickerControl.CastOpen += value;
                endingWithDateTimePickerControl.CastOpen += value;
            }
            get
            {
                return base.CastOpen;
            }
        }
        /// <summary>
        /// Works like CastOpen: the handler is stored on the base form and subscribed to both
        /// pickers' close events.
        /// </summary>
        public new dvGeneralEvent
            CastClose
        {
            set
            {
                base.CastClose = value;
                startingWithDateTimePickerControl.CastClose += value;
                endingWithDateTimePickerControl.CastClose += value;
            }
            get
            {
                return base.CastClose;
            }
        }
        #endregion
        #region Events
        #endregion
        #region Methods
        #region Operations
        #endregion
        #region Tools
        void PerformDesign() {
            newFuelEntryMenuItem.MenuImage = Shortcut.Media.Image("New");
            listMenuItem.MenuImage = Shortcut.Media.Image("List");

            startingWithDateTimePickerControl.Image = Shortcut.Media.Image("Down");
            // Both pickers share one image object.
            endingWithDateTimePickerControl.Image = startingWithDateTimePickerControl.Image;
        }

        /// <summary>
        /// The left soft key closes this form by handing itself to the close handler; the right
        /// soft key does nothing.
        /// </summary>
        public void LeftMenu() {
            CastClose(this);
        }
        public void RightMenu() {        
        }

        public void PerformTranslation()
        {
            if (!Shortcut.Data.IsRuntime)
                return;

            // The title joins the translated word for fuel with the current vehicle's description,
            // as "Fuel: description".
            Text = string.Format("{0}: {1}", 
                Shortcut.Data.Database.Tables.Translation.Translate("Fuel"),
                Shortcut.Data.Auto.Description);

            newFuelEntryMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate("NewEntry");
            listMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate("List");

            startingWithLabel.Text= Shortcut.Data.Database.Tables.Translation.Translate("StartingWith");
            endingWithLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("EndingWith");

        }
        #endregion
        #endregion
        #region Event handling
        private void newFuelEntryMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


            // A fresh fuel row stamped with the current time goes to the detail form, which gets
            // Exit and Save soft keys and this form's open and close handlers.
            var fuelRow = Shortcut.Data.Database.Tables.Fuel.NewFuelRow();
            fuelRow.Date = DateTime.Now;

            var form = new Detail(fuelRow);
            form.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            form.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("Save");
            form.CastClose += this.CastClose;
            form.CastOpen += this.CastOpen;

            // The detail form is opened only when LicenceTrial returns true; the cursor is reset
            // in either case.
            if (form.LicenceTrial())
                CastOpen(form);

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }


        #endregion
        #endregion

        private void listMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            bool ok = true;
             //clear error message
            TControl.ErrorProvider.ClearErrors();
            // A start later than the end is rejected and both pickers are marked; equal values
            // pass.
            if (startingWithDateTimePickerControl.DateTime > endingWithDateTimePickerControl.DateTime)
            {
                ok = false;
                TControl.ErrorProvider.SetError(startingWithDateTimePickerControl, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
                TControl.ErrorProvider.SetError(endingWithDateTimePickerControl, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }

            if (!ok)
            {
                //if there is bug on the page reset cursor
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return;
            }


            // The cursor is restored before the list form is built and opened.
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            var form = new List();
            form.CastClose += this.CastClose;
            form.CastOpen += this.CastOpen;

            form.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            form.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("Menu");


            // The list is limited to the current vehicle and driver and to the two picker values.
            form.SetRange(Shortcut.Data.Auto.IDAuto,
                Shortcut.Data.Driver.IDDriver,
                startingWithDateTimePickerControl.DateTime,
                endingWithDateTimePickerControl.DateTime);

            CastOpen(form);

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ShowDetailFuel(long idFuelRow)
        {

        }

        #region Component Designer generated code
        /// <summary>
        /// The texts and dates set here are placeholders; PerformTranslation and SetAndLinkData
        /// replace them at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            this.newFuelEntryMenuItem = new TControl.MenuItem();
            this.listMenuItem = new TControl.MenuItem();
            this.startingWithDateTimePickerControl = new DateTimePickerControl();
            this.endingWithDateTimePickerControl = new DateTimePickerControl();
            this.startingWithLabel = new TControl.Label();
            this.endingWithLabel = new TControl.Label();
            this.SuspendLayout();
            // 
            // newFuelEntryMenuItem
            // 
            this.newFuelEntryMenuItem.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.newFuelEntryMenuItem.Location = new Point(3, 54);
            this.newFuelEntryMenuItem.MenuImage = null;
            this.newFuelEntryMenuItem.MenuText = "New entry";
            this.newFuelEntryMenuItem.Name = "newFuelEntryMenuItem";
            this.newFuelEntryMenuItem.Size = new Size(234, 32);
            this.newFuelEntryMenuItem.Click += new EventHandler(this.newFuelEntryMenuItem_Click);
            // 
            // listMenuItem
            // 
            this.listMenuItem.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.listMenuItem.Location = new Point(3, 183);
            this.listMenuItem.MenuImage = null;
            this.listMenuItem.MenuText = "List";
            this.listMenuItem.Name = "listMenuItem";
            this.listMenuItem.Size = new Size(234, 32);
            this.listMenuItem.Click += new EventHandler(this.listMenuItem_Click);
            // 
            // startingWithDateTimePickerControl
            // 
            this.startingWithDateTimePickerControl.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.startingWithDateTimePickerControl.DateTime = new DateTime(2010, 6, 6, 11, 45, 34, 254);
            this.startingWithDateTimePickerControl.Image = null;
            this.startingWithDateTimePickerControl.Location = new Point(3, 106);
            this.startingWithDateTimePickerControl.Name = "startingWithDateTimePickerControl";
            this.startingWithDateTimePickerControl.Size = new Size(234, 26);
            this.startingWithDateTimePickerControl.TabIndex = 4;
            // 
            // endingWithDateTimePickerControl
            // 
            this.endingWithDateTimePickerControl.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.endingWithDateTimePickerControl.DateTime = new DateTime(2010, 6, 6, 11, 45, 34, 254);
            this.endingWithDateTimePickerControl.Image = null;
            this.endingWithDateTimePickerControl.Location = new Point(3, 153);
            this.endingWithDateTimePickerControl.Name = "endingWithDateTimePickerControl";
            this.endingWithDateTimePickerControl.Size = new Size(234, 26);
            this.endingWithDateTimePickerControl.TabIndex = 5;
            // 
            // startingWithLabel
            // 
            this.startingWithLabel.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.startingWithLabel.ForeColor = Color.White;
            this.startingWithLabel.Location = new Point(3, 88);
            this.startingWithLabel.Name = "startingWithLabel";
            this.startingWithLabel.Size = new Size(234, 14);
            this.startingWithLabel.Text = "StartingWith";
            // 
            // endingWithLabel
            // 
            this.endingWithLabel.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.endingWithLabel.ForeColor = Color.White;
            this.endingWithLabel.Location = new Point(3, 136);
            this.endingWithLabel.Name = "endingWithLabel";
            this.endingWithLabel.Size = new Size(234, 14);
            this.endingWithLabel.Text = "EndingWith";
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.endingWithLabel);
            this.Controls.Add(this.startingWithLabel);
            this.Controls.Add(this.endingWithDateTimePickerControl);
            this.Controls.Add(this.startingWithDateTimePickerControl);
            this.Controls.Add(this.listMenuItem);
            this.Controls.Add(this.newFuelEntryMenuItem);
            this.Name = "Menu";
            this.Controls.SetChildIndex(this.newFuelEntryMenuItem, 0);
            this.Controls.SetChildIndex(this.listMenuItem, 0);
            this.Controls.SetChildIndex(this.startingWithDateTimePickerControl, 0);
            this.Controls.SetChildIndex(this.endingWithDateTimePickerControl, 0);
            this.Controls.SetChildIndex(this.startingWithLabel, 0);
            this.Controls.SetChildIndex(this.endingWithLabel, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
