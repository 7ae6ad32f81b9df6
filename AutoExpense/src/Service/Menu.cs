/*
 * Shows a service menu form with a "new entry" item, a "list" item and two date pickers that bound
 * a date range. At runtime the constructor sets images, translated texts and a default range
 * running from the first of the current month to the end of today. New entry builds a service row
 * dated now and opens a Detail form through CastOpen. List checks the range, flags both pickers if
 * start is after end, and otherwise opens a List form filtered by the range and the current auto
 * and driver ids. The CastOpen and CastClose setters also pass their handler to both pickers, and
 * Dispose detaches it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TControl;
using ElveVio;

using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;

namespace AutoExpense.Service
{
    public class Menu : DefaultForm, InterfaceForm
    {
        private IContainer components;
        private TControl.Label endingWithLabel;
        private TControl.Label startingWithLabel;
        private DateTimePickerControl endingWithDateTimePickerControl;
        private DateTimePickerControl startingWithDateTimePickerControl;
        private TControl.MenuItem listMenuItem;
        private TControl.MenuItem newFuelEntryMenuItem;
        public eOrientation Orientation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Removes whatever handler the properties currently hold from the pickers,
                // matching the += done in the setters.
                startingWithDateTimePickerControl.CastOpen -= CastOpen;
                endingWithDateTimePickerControl.CastOpen -= CastOpen;

                startingWithDateTimePickerControl.CastClose -= CastClose;
                endingWithDateTimePickerControl.CastClose -= CastClose;

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout with placeholder texts and dates; at runtime
        /// PerformTranslation and SetAndLinkData overwrite them.
        /// </summary>
        private void InitializeComponent()
        {
            this.newFuelEntryMenuItem = new TControl.MenuItem();
            this.listMenuItem = new TControl.MenuItem();
            this.startingWithDateTimePickerControl = new TControl.DateTimePickerControl();
            this.endingWithDateTimePickerControl = new TControl.DateTimePickerControl();
            this.startingWithLabel = new TControl.Label();
            this.endingWithLabel = new TControl.Label();
            this.SuspendLayout();
            // 
            // newFuelEntryMenuItem
            // 
            this.newFuelEntryMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.newFuelEntryMenuItem.Location = new System.Drawing.Point(13, 55);
            this.newFuelEntryMenuItem.MenuImage = null;
            this.newFuelEntryMenuItem.MenuText = "New entry";
            this.newFuelEntryMenuItem.Name = "newFuelEntryMenuItem";
            this.newFuelEntryMenuItem.Size = new System.Drawing.Size(215, 32);
            this.newFuelEntryMenuItem.Click += new System.EventHandler(this.newServiceEntryMenuItem_Click);
            // 
            // listMenuItem
            // 
            this.listMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listMenuItem.Location = new System.Drawing.Point(13, 182);
            this.listMenuItem.MenuImage = null;
            this.listMenuItem.MenuText = "List";
            this.listMenuItem.Name = "listMenuItem";
            this.listMenuItem.Size = new System.Drawing.Size(215, 32);
            this.listMenuItem.Click += new System.EventHandler(this.listMenuItem_Click);
            // 
            // startingWithDateTimePickerControl
            // 
            this.startingWithDateTimePickerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.startingWithDateTimePickerControl.CastClose = null;
            this.startingWithDateTimePickerControl.DateTime = new System.DateTime(2010, 6, 6, 11, 45, 34, 254);
            this.startingWithDateTimePickerControl.Image = null;
            this.startingWithDateTimePickerControl.Location = new System.Drawing.Point(13, 106);
            this.startingWithDateTimePickerControl.Name = "startingWithDateTimePickerControl";
            this.startingWithDateTimePickerControl.Size = new System.Drawing.Size(215, 26);
            this.startingWithDateTimePickerControl.TabIndex = 4;
            // 
            // endingWithDateTimePickerControl
            // 
            this.endingWithDateTimePickerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.endingWithDateTimePickerControl.CastClose = null;
            this.endingWithDateTimePickerControl.DateTime = new System.DateTime(2010, 6, 6, 11, 45, 34, 254);
            this.endingWithDateTimePickerControl.Image = null;
            this.endingWithDateTimePickerControl.Location = new System.Drawing.Point(13, 150);
            this.endingWithDateTimePickerControl.Name = "endingWithDateTimePickerControl";
            this.endingWithDateTimePickerControl.Size = new System.Drawing.Size(215, 26);
            this.endingWithDateTimePickerControl.TabIndex = 5;
            // 
            // startingWithLabel
            // 
            this.startingWithLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.startingWithLabel.ForeColor = System.Drawing.Color.White;
            this.startingWithLabel.Location = new System.Drawing.Point(13, 90);
            this.startingWithLabel.Name = "startingWithLabel";
            this.startingWithLabel.Size = new System.Drawing.Size(215, 14);
            this.startingWithLabel.Text = "StartingWith";
            // 
            // endingWithLabel
            // 
            this.endingWithLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.endingWithLabel.ForeColor = System.Drawing.Color.White;
            this.endingWithLabel.Location = new System.Drawing.Point(13, 133);
            this.endingWithLabel.Name = "endingWithLabel";
            this.endingWithLabel.Size = new System.Drawing.Size(215, 14);
            this.endingWithLabel.Text = "EndingWith";
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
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

        public Menu()
        {
            // Controls must exist before the runtime steps below, which all write to them.
            InitializeComponent();
            
            // At design time no data or translation tables are used, so only the bare layout is
            // shown.
            if (Shortcut.Data.IsRuntime==true)
            {
                PerformDesign();
                PerformTranslation();
                SetAndLinkData();
            }
        }

        void SetAndLinkData()
        {
            if (Shortcut.Data.IsRuntime == false) return;

            startingWithDateTimePickerControl.DateDisplay = DalvoTra.Helper.Session.eDateDisplay.DateTimeFormat;
            // For example, if today is 15 March this gives 1 March at 00:00:00.
            startingWithDateTimePickerControl.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1, 0, 0, 0); //03/03/2003 00:00:00

            // The end of the range includes all of today by using 23:59:59 rather than midnight.
            endingWithDateTimePickerControl.DateDisplay = DalvoTra.Helper.Session.eDateDisplay.DateTimeFormat;
            endingWithDateTimePickerControl.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59); //03/03/2003 23:59:59
        }


        /// <summary>
        /// The setter stores the handler on the base form and also adds it to both pickers, so
        /// picker pop-ups are opened through the same handler as other forms.
        /// </summary>
        public dvGeneralEvent CastOpen
        {
            get
            {
                return base.CastOpen;
            }
            set
            {
                base.CastOpen = value;
                // Each set adds the new value here, while the base keeps only the latest one.
                startingWithDateTimePickerControl.CastOpen += value;
                endingWithDateTimePickerControl.CastOpen += value;
            }
        }
        public dvGeneralEvent CastClose
        {
            get
            {
                return base.CastClose;
            }
            set
            {
                base.CastClose = value;
                startingWithDateTimePickerControl.CastClose += value;
                endingWithDateTimePickerControl.CastClose += value;
            }
        }

        void PerformDesign()
        {
            newFuelEntryMenuItem.MenuImage = Shortcut.Media.Image("New");
            listMenuItem.MenuImage = Shortcut.Media.Image("List");

            startingWithDateTimePickerControl.Image = Shortcut.Media.Image("Down");
            // Both pickers share the one image loaded for the start picker.
            endingWithDateTimePickerControl.Image = startingWithDateTimePickerControl.Image;
        }

        public void LeftMenu()
        {
            // The handler is invoked directly, so CastClose must have been assigned before the
            // left menu is used.
            CastClose(this);
        }
        public void RightMenu()
        {
        }

        public void PerformTranslation()
        {
            if (Shortcut.Data.IsRuntime == false) return;


            Text = Shortcut.Data.Database.Tables.Translation.Translate("Service");
            newFuelEntryMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate("NewEntry");
            listMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate("List");

            startingWithLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("StartingWith");
            endingWithLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("EndingWith");


        }



        private void newServiceEntryMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            DalvoTra.Tables.Service.ServiceRow serviceRow = Shortcut.Data.Database.Tables.Service.NewServiceRow();
            // The new row starts dated now; Detail receives it unsaved.
            serviceRow.Date = DateTime.Now;

            Detail detail = new Detail(serviceRow);
            detail.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            detail.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("Save");
            detail.CastClose += CastClose;
            detail.CastOpen += CastOpen;
            // The detail form is opened only when LicenceTrial returns true; otherwise nothing is
            // shown.
            if (detail.LicenceTrial()==true) CastOpen(detail);



            Cursor.Current = Cursors.Default;
        }

        private void listMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            Boolean isValid = true;

            TControl.ErrorProvider.ClearErrors();
            // Equal start and end pass, so a zero-length range is allowed.
            if (startingWithDateTimePickerControl.DateTime > endingWithDateTimePickerControl.DateTime)
            {
                isValid = false;
                TControl.ErrorProvider.SetError(startingWithDateTimePickerControl, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
                TControl.ErrorProvider.SetError(endingWithDateTimePickerControl, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }


            // isValid is false here when the range is invalid, and then no list is opened.
            if (isValid == false)
            {
                // The wait cursor is reset here because the method returns before the later reset.
                Cursor.Current = Cursors.Default;
                return;
            }

            Cursor.Current = Cursors.Default;


            List list = new List();
            // The list form reuses this form's open and close handlers, so the forms it opens go
            // through the same path.
            list.CastClose += CastClose;
            list.CastOpen += CastOpen;

            list.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            list.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("Menu");

            // The range uses the ids currently held in shared data, so the list shows only rows
            // for that auto and driver.
            list.SetRange(Shortcut.Data.Auto.IDAuto, Shortcut.Data.Driver.IDDriver, startingWithDateTimePickerControl.DateTime, endingWithDateTimePickerControl.DateTime);
            CastOpen(list);

            Cursor.Current = Cursors.Default;
        }

        private void ShowDetailFuel(Int64 idFuelRow)
        {
        }
    
    }
}
