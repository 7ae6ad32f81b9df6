/*
 * A full-size ListControl used as a pick list. Setting Datasource clears the list and, for a
 * List<ComboItem>, adds one row per entry that carries the entry's Value. At runtime the
 * constructor also translates the title, styles the list from Media and subscribes to its taps. A
 * tap selects a row and runs RightMenu, which passes the row's Value to CastRefresh and then
 * closes the form through LeftMenu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using TControl.List;
using Shortcut = TControl.Helper.Shortcut;
using DalvoTra;
using EvriLix;
using ElveVio;

namespace TControl
{
    public class Menu : DefaultForm, InterfaceForm
    {
        private IContainer components;
        public TControl.List.ListControl listControl;
        private object datasource;

        #region "Standard"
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
            this.listControl = new TControl.List.ListControl();
            this.SuspendLayout();
            // 
            // listControl
            // 
            this.listControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listControl.ColorDescription = System.Drawing.Color.Empty;
            this.listControl.ColorTitle = System.Drawing.Color.Empty;
            this.listControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listControl.FontDescription = null;
            this.listControl.FontTitle = null;
            this.listControl.Layout = TControl.List.ListControl.ListLayout.Vertical;
            this.listControl.Location = new System.Drawing.Point(0, 14);
            this.listControl.MaxVelocity = 15;
            this.listControl.Name = "listControl";
            this.listControl.Size = new System.Drawing.Size(240, 254);
            this.listControl.TabIndex = 2;
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listControl);
            this.Name = "Menu";
            this.Controls.SetChildIndex(this.listControl, 0);
            this.ResumeLayout(false);
        }
        #endregion

        public Menu()
        {
            InitializeComponent();
            // Outside runtime the form keeps its designer settings, with no translation or
            // styling.
            if (Helper.Shortcut.Data.IsRuntime)
            {
                this.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Menu");
                PrepareList();
            }
        }

        private void PrepareList()
        {
            this.listControl.BackColor = Helper.Shortcut.Media.ColorListBack;
            this.listControl.ColorDescription = Helper.Shortcut.Media.ColorListDescriptionFore;
            this.listControl.ColorTitle = Helper.Shortcut.Media.ColorListTitleFore;
            this.listControl.FontTitle = Helper.Shortcut.Media.FontListTitle;
            this.listControl.FontDescription = Helper.Shortcut.Media.FontListDescription;
            // Row height follows the form's height at construction: a form 320 pixels tall gives
            // 320 / 5 + 10 = 74-pixel rows.
            this.listControl.ItemHeight = this.Bounds.Height / 5 + 10;
            
            this.listControl.SelectedItemClicked += new EventHandler(listControl_SelectedItemClicked);
        }

        public object Datasource
        {
            get
            {
                return this.datasource;
            }
            set
            {
                this.datasource = value;
                // The list is always emptied first, so a null or unrecognised datasource leaves it
                // with no rows.
                this.listControl.Clear();
                if (value is List<ComboItem>)
                {
                    AddDataSource_ComboItem();
                }
            }
        }

        private void AddDataSource_ComboItem()
        {
            List<ComboItem> combo = (List<ComboItem>)this.datasource;
            for (int i = 0; i < combo.Count; i++)
            {
                this.listControl.AddItem(combo[i].Title,
                    combo[i].Description,
                    combo[i].Value);
            }
        }

        void listControl_SelectedItemClicked(object sender, EventArgs e)
        {
            RightMenu();
        }

        #region "InterfaceIconMenu"
        public void LeftMenu()
        {
            this.CastClose(this);
        }

        public void RightMenu()
        {
            // With nothing selected this does nothing, so the soft key has no effect until a row
            // has been tapped.
            if (this.listControl.SelectedItem == null)
                return;

            // The wait cursor covers both the refresh and the close.
            Cursor.Current = Cursors.WaitCursor; 
            this.CastRefresh(this.listControl.SelectedItem.Value);
            this.LeftMenu();
            Cursor.Current = Cursors.Default;
        }
        #endregion

        public void PerformTranslation()
        {
        }
    }
}
