/*
 * Base list form that fills its area with a ListControl and answers the left and right keys. At
 * runtime the constructors style the list from the shared media settings and hook item clicks.
 * LeftMenu closes through CastClose; RightMenu either hands the selected item's value to
 * CastSupplimentarMenu and closes, or builds a New/Edit/Delete menu and opens it through CastOpen.
 */
using System;

namespace AutoExpense
{
    public class DefaultList : TControl.DefaultForm, TControl.InterfaceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected TControl.List.ListControl listControl;
        /// <summary>
        /// Receives the selected item's Value when the right menu is disabled, and is also wired as
        /// the refresh delegate of each menu RightMenu builds.
        /// </summary>
        public ElveVio.dvGeneralEvent CastSupplimentarMenu;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                menu.CastClose -= CastClose;
                menu.CastOpen -= CastOpen;

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listControl = new TControl.List.ListControl();
            this.SuspendLayout();
            // 
            // listControl
            // 
            this.listControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listControl.ColorDescription = System.Drawing.Color.Empty;
            this.listControl.ColorTitle = System.Drawing.Color.Empty;
            this.listControl.FontDescription = null;
            this.listControl.FontTitle = null;
            this.listControl.Layout = TControl.List.ListControl.ListLayout.Left;
            this.listControl.Location = new System.Drawing.Point(0, 14);
            this.listControl.MaxVelocity = 15;
            this.listControl.Name = "listControl";
            this.listControl.Size = new System.Drawing.Size(240, 254);
            this.listControl.TabIndex = 0;
            // 
            // DefaultList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listControl);
            this.Name = "DefaultList";
            this.Controls.SetChildIndex(this.listControl, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Read by RightMenu; false suppresses the menu and leaves only the direct hand-off of the
        /// selection.
        /// </summary>
        public bool EnableRightMenu = true;

        public DefaultList()
        {
            InitializeComponent();
            if (Helper.Shortcut.Data.IsRuntime)
            {
                PrepareList();
            }
        }

        /// <summary>
        /// The flag is stored only at runtime; in the designer it keeps its default of true.
        /// </summary>
        public DefaultList(bool enableRightMenu)
        {
            InitializeComponent();
            if (Helper.Shortcut.Data.IsRuntime)
            {
                EnableRightMenu = enableRightMenu;
                PrepareList();
            }
        }

        private void PrepareList()
        {
            listControl.BackColor = Helper.Shortcut.Media.ColorListBack;
            listControl.ColorDescription = Helper.Shortcut.Media.ColorListDescriptionFore;
            listControl.ColorTitle = Helper.Shortcut.Media.ColorListTitleFore;
            listControl.FontTitle = Helper.Shortcut.Media.FontListTitle;
            listControl.FontDescription = Helper.Shortcut.Media.FontListDescription;
            listControl.SelectedItemClicked += listControl_SelectedItemClicked;

            // Height is an eighth of the form plus ten percent of that eighth, in integer steps: a
            // 320-pixel form gives 40 + 4 = 44, and a 100-pixel one 12 + 1 = 13.
            listControl.ItemHeight = Bounds.Height/8 + Bounds.Height/8*10/100;
        }

        /// <summary>
        /// Set when a selected item is clicked; nothing in this class sets it back to false.
        /// </summary>
        public bool ItemIsSelected;
        private void listControl_SelectedItemClicked(object sender, EventArgs e)
        {
            ItemIsSelected = true;
        }

        public virtual void LeftMenu()
        {
            CastClose(this);
        }

        private TControl.Menu menu;
        public virtual void RightMenu()
        {
            // With the menu disabled, a handler present and an item selected, the selection's
            // Value goes straight to the handler and the form closes; if the menu is disabled but
            // either is missing, the next check returns and nothing happens.
            if (!EnableRightMenu && CastSupplimentarMenu != null && listControl.SelectedItem != null)
            {
                CastSupplimentarMenu(listControl.SelectedItem.Value);  
                LeftMenu();
                return;
            }
            	 
            if (!EnableRightMenu) return;

            // A fresh menu is built on each press and replaces the field, so Dispose unhooks only
            // the latest one.
            menu = new TControl.Menu();

            menu.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
            menu.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");

            menu.CastClose += CastClose;
            menu.CastOpen += CastOpen;
            // The delegate's current value is captured here; assigning CastSupplimentarMenu
            // afterwards does not change this menu's refresh target.
            menu.CastRefresh += CastSupplimentarMenu;

            menu.listControl.AddItem(Helper.Shortcut.Data.Database.Tables.Translation.Translate("New"),
                                    null, Helper.Shortcut.Media.Image("New"), TControl.eSuplimentMenu.New);
            menu.listControl.AddItem(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Edit"),
                                    null, Helper.Shortcut.Media.Image("Edit"), TControl.eSuplimentMenu.Edit);
            menu.listControl.AddItem(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Delete"),
                                    null, Helper.Shortcut.Media.Image("Delete"), TControl.eSuplimentMenu.Delete);
            
            CastOpen(menu);
        }

        #endregion


        public void PerformTranslation()
        {
            
        }


    }
}
