/*
 * Lists all suppliers sorted by description, each with its type label, followed by a total row and
 * a blank row. Clicking an item or choosing Edit opens the supplier detail form for that ID, and
 * New opens it for a fresh row. Delete asks for confirmation through a message form, whose
 * response returns through SupplierDeleteConfirmation. When the detail form refreshes, the whole
 * list is rebuilt through SetDataSupplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TControl;
using ElveVio;
using AutoExpense.Detail;
using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;
using System.Drawing;
using DalvoTra.Tables;
using SupplierRow = DalvoTra.Tables.Supplier.SupplierRow;

namespace AutoExpense.List
{
    public partial class Supplier : DefaultList
    {

        #region Attribute
            #region Designer

            private System.ComponentModel.IContainer components;

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    CastSupplimentarMenu -= MenuEventCasted;
                    listControl.SelectedItemClicked -= listControlSelectedItemClicked;
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                this.SuspendLayout();
                // 
                // Supplier
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                this.Name = "Supplier";
                this.ResumeLayout(false);
            }
            #endregion

            /// <summary>
            /// fuel and service hold translated type labels, read again on every SetDataSupplier
            /// call so item descriptions follow the current translation.
            /// </summary>
            private string fuel;
            private string service;
            /// <summary>
            /// One image shared by every supplier item in the list.
            /// </summary>
            private Image supplierImage;

        #endregion
     
        #region Constructor
        public Supplier()
        {
            InitializeComponent();
            Text = String.Format("{0} {1}", Shortcut.Data.Database.Tables.Translation.Translate("List"), Shortcut.Data.Database.Tables.Translation.Translate("Supplier"));
            BackColor = Shortcut.Media.ColorListBack;
            // The list is filled before the menu and click handlers are attached.
            SetDataSupplier();
            CastSupplimentarMenu += MenuEventCasted;
            listControl.SelectedItemClicked += listControlSelectedItemClicked;
        }
        #endregion

        #region Method
        private void PrepareList()
        {
            listControl.ColorDescription = Shortcut.Media.ColorListDescriptionFore;
            listControl.ColorTitle = Shortcut.Media.ColorListTitleFore;
            listControl.FontTitle = Shortcut.Media.FontListTitle;
            listControl.FontDescription = Shortcut.Media.FontListDescription;
        }
        /// <summary>
        /// Set data for suppliers
        /// </summary>
        private void SetDataSupplier()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Clearing first lets a rebuild after an edit replace the items instead of appending
            // duplicates.
            listControl.Clear();
            // Integer division: a form 320 px high gives 320 / 8 + 15 = 55 px per item.
            listControl.ItemHeight = Bounds.Height / 8 + 15;
            fuel = Shortcut.Data.Database.Tables.Translation.Translate("Fuel");
            service = Shortcut.Data.Database.Tables.Translation.Translate("Service");
            supplierImage = Shortcut.Media.Image("Supplier");
            // The range variable's type makes each row in Rows be cast to SupplierRow, and rows
            // are sorted by Description.
            var query = from SupplierRow suppliers in Shortcut.Data.Database.Tables.Supplier.Rows
                        orderby suppliers.Description
                        select suppliers;
            foreach (SupplierRow supplier in query)
            {
                // The description reads type then name, for example "Fuel - Name"; any type other
                // than Fuel gets the service label. IDSupplier is stored as the item value that
                // edit and delete later unbox as long.
                listControl.AddItem(supplier.Description, String.Format("{0} - {1}", supplier.TypeSupplier == SupplierRow.eTypeSupplier.Fuel ? fuel : service
                    , supplier.Description), supplierImage, supplier.IDSupplier);
                supplier.ListAttached = true;
            }
            // The count comes from the table's Rows.Count; with three suppliers the format "{0}
            // {1}: {2}" gives the translated "Total Records: 3".
            listControl.AddItem(String.Format("{0} {1}: {2}", Shortcut.Data.Database.Tables.Translation.Translate("Total"), Shortcut.Data.Database.Tables.Translation.Translate("Records")
                , Shortcut.Data.Database.Tables.Supplier.Rows.Count), String.Empty, Shortcut.Media.ColorListTotal);
            listControl.AddItem(String.Empty, String.Empty, null);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Edit Supplier
        /// </summary>
        /// <param name="idSupplier">Supplier id for edit, -1 to new supplier</param>
        private void EditSupplier(long idSupplier)
        {
            // A positive ID loads the existing row; any other value, including -1 and 0, creates a
            // new row.
            SupplierRow supplierForEdit = null;
            if (idSupplier > 0)
            {
                supplierForEdit = Shortcut.Data.Database.Tables.Supplier.FindByID(idSupplier);
            }
            else
            {
                supplierForEdit = Shortcut.Data.Database.Tables.Supplier.NewSupplierRow();
            }
            AutoExpense.Detail.Supplier supplier = new AutoExpense.Detail.Supplier(supplierForEdit);
            supplier.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
            supplier.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("Save");
            supplier.CastClose += CastClose;
            supplier.CastOpen += CastOpen;
            // Refreshing from the detail form rebuilds the whole list, so an edited description is
            // re-sorted.
            supplier.CastRefresh += RefreshSupplierRow;
            CastOpen(supplier);
        }
        /// <summary>
        /// Ask for confirmation
        /// </summary>
        private void DeleteSupplier()
        {
            MessageInput info;
            // Without a selection, or on the total or blank row, only a warning with an OK button
            // is shown and no confirmation is asked.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
            {
                info = new MessageInput(Shortcut.Data.Database.Tables.Translation.Translate("Warning")
                    , Shortcut.Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"), MessageInput.eTypeMessage.Warning);
                info.CustomMenu.Right = "OK";
                info.CastClose += CastClose;
                CastOpen(info);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // The selected item's title fills placeholder {0} of the translated confirmation text.
            info = new MessageInput(Shortcut.Data.Database.Tables.Translation.Translate("Confirmation")
                , String.Format(Shortcut.Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title)
                , MessageInput.eTypeMessage.Information);
            info.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
            info.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("OK");
            info.CastClose += CastClose;
            // The user's answer comes back through CastRefresh as a MessageInput.eResponse value.
            info.CastRefresh += SupplierDeleteConfirmation;
            CastOpen(info);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Delete supplier confirmation
        /// </summary>
        /// <param name="source"></param>
        private void SupplierDeleteConfirmation(object source)
        {
            // Only Left (Cancel) stops the deletion; every other response goes on to delete.
            MessageInput.eResponse response = (MessageInput.eResponse)source;
            if (response == MessageInput.eResponse.Left)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // The item is read again when the response arrives, so the deletion acts on whatever
            // is selected at that moment.
            SupplierRow supplierForEdition = Shortcut.Data.Database.Tables.Supplier.FindByID((long)listControl.SelectedItem.Value);
            // If no row matches the ID, nothing is deleted from the table, but the list is
            // still rebuilt.
            if (supplierForEdition != null)
            {
                Shortcut.Data.Database.Tables.Supplier.Delete(supplierForEdition);
            }
            SetDataSupplier();
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Events
        private void listControlSelectedItemClicked(object sender, EventArgs e)
        {
            // Items without a value carry no supplier ID to edit, so clicks on them are ignored.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
            {
                return;
            }
            EditSupplier((long)listControl.SelectedItem.Value);
        }
        private void RefreshSupplierRow(object source)
        {
            SetDataSupplier();
        }
        private void MenuEventCasted(object source)
        {
            // The menu choice arrives as a boxed eSuplimentMenu, and values other than New, Edit
            // and Delete are ignored.
            eSuplimentMenu idSuplimentMenu = (eSuplimentMenu)source;
            switch (idSuplimentMenu)
            {
                case eSuplimentMenu.New:
                    // -1 is not positive, so EditSupplier opens a new row.
                    EditSupplier(-1);
                    break;
                case eSuplimentMenu.Edit:
                    // Edit without a selection does nothing, while Delete without one shows a
                    // warning.
                    if (listControl.SelectedItem != null && listControl.SelectedItem.Value != null)
                    {
                        EditSupplier((long)listControl.SelectedItem.Value);
                    }
                    break;
                case eSuplimentMenu.Delete:
                    DeleteSupplier();
                    break;
            }
        }
        #endregion
    }
}
