/*
 * Shows every consumable row as a touch list sorted by description, followed by a total item and a
 * blank spacer. Taps and supplementary-menu choices lead to add, edit or delete. Saving in the
 * detail form fires CastRefresh, which rebuilds the whole list. A delete confirmation answers
 * through its own CastRefresh into ConsumableDeleteConfirmation. The handlers attached in the
 * constructor are removed again in Dispose.
 */
namespace AutoExpense.List
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;

    using DalvoTra;
    using DalvoTra.Tables;
    using TControl;
    using AutoExpense;
    using AutoExpense.Helper;


    public partial class Consumable : DefaultList
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Unhooks the two handlers attached in the constructor, but only when disposing is true
        /// and components is not null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.CastSupplimentarMenu -= new ElveVio.dvGeneralEvent(MenuEventCasted);
                listControl.SelectedItemClicked -= new EventHandler(listControlSelectedItemClicked);

                components.Dispose();
            }

            base.Dispose(disposing);
        } 
       
        
        private System.Drawing.Image consumableImage; 
        public Consumable()
        { 
            InitializeComponent();
            this.Text = string.Format("{0} {1}", (Helper.Shortcut.Data.Database.Tables.Translation.Translate("List")), (Helper.Shortcut.Data.Database.Tables.Translation.Translate("Consumable")));
           
            SetDataConsumable();
            
            this.CastSupplimentarMenu += new ElveVio.dvGeneralEvent(MenuEventCasted);
            listControl.SelectedItemClicked += new EventHandler(listControlSelectedItemClicked);
        }


        // FOR LOCAL USE
        private void SetDataConsumable()
        {
            // Clearing first makes each call rebuild the list from scratch rather than append to
            // it, which is what RefreshConsumableRow relies on.
            listControl.Clear();
            // Row height grows with the form. For a form 320 pixels high, 320 / 8 + 15 = 55 pixels
            // per item, and the integer division drops any remainder.
            listControl.ItemHeight = (this.Bounds.Height) / 8 + 15;
            // Its return value is ignored. It runs before the query below, which reads the table's
            // Rows.
            Helper.Shortcut.Data.Database.Tables.Consumable.GetDataAll();

            consumableImage = Helper.Shortcut.Media.Image("Consumable");

            // This query is deferred: the sort by Description happens when the foreach enumerates
            // it, so items come out in ascending description order.
            IOrderedEnumerable<DalvoTra.Tables.Consumable.ConsumableRow> Consumables = 
                from consumables in Helper.Shortcut.Data.Database.Tables.Consumable.Rows
                orderby consumables.Description ascending
                select consumables;

            foreach (DalvoTra.Tables.Consumable.ConsumableRow consumableRow in Consumables)
            {
                // The item's value is the row ID. The tap, edit and delete handlers cast it back
                // to long to find the row again.
                this.listControl.AddItem(consumableRow.Description, null, consumableImage, consumableRow.IDConsumable);
                consumableRow.ListAttached = true;
            }

            // The total item shows the translated Total and Records words plus the table's row
            // count, for example ": 3" for three rows. Unlike the consumable items, it gets no ID
            // value.
            listControl.AddItem(string.Format("{0} {1}: {2}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Total"),
                                                              Helper.Shortcut.Data.Database.Tables.Translation.Translate("Records"),
                                                              Helper.Shortcut.Data.Database.Tables.Consumable.Rows.Count), string.Empty, Helper.Shortcut.Media.ColorListTotal); 

            listControl.AddItem(string.Empty, string.Empty, null);  // EMPTY SPACE
        }

        /// <summary>
        /// A positive ID looks up an existing row, while zero or less (such as the Add menu's -1)
        /// creates a new one. The detail form borrows this list's open and close handlers.
        /// </summary>
        private void EditConsumable(long idConsumable)
        {
            DalvoTra.Tables.Consumable.ConsumableRow consumableRow = null;
            if (idConsumable > 0)
            {
                consumableRow = Helper.Shortcut.Data.Database.Tables.Consumable.FindByID(idConsumable);            
            }
            else
            {
                consumableRow = Helper.Shortcut.Data.Database.Tables.Consumable.NewConsumableRow();                 
            }

            Detail.Consumable consumableDetail = new AutoExpense.Detail.Consumable(consumableRow);

            consumableDetail.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
            consumableDetail.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Save");

            consumableDetail.CastClose += this.CastClose;
            consumableDetail.CastOpen += this.CastOpen;
            // After a save in the detail form, this rebuilds the list so new or renamed rows
            // appear in sorted order.
            consumableDetail.CastRefresh += new ElveVio.dvGeneralEvent(RefreshConsumableRow);
            this.CastOpen(consumableDetail);
        }

        /// <summary>
        /// With nothing selected, this shows a warning and stops. Otherwise it asks for
        /// confirmation naming the selected title. The answer does not return here but arrives
        /// through CastRefresh in ConsumableDeleteConfirmation.
        /// </summary>
        private void DeleteConsumable()
        {
            if (this.listControl.SelectedItem == null || this.listControl.SelectedItem.Value == null)
            {
                
                MessageInput messageInput = new MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Warning"),
                                                             Helper.Shortcut.Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"),
                                                             MessageInput.eTypeMessage.Warning);


                messageInput.CustomMenu.Right = "OK";
                messageInput.CastClose += this.CastClose;
                this.CastOpen(messageInput);

                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            MessageInput confirmDelete = new MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Confirmation"),
                                                          string.Format(Helper.Shortcut.Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"),
                                                                        this.listControl.SelectedItem.Title), 
                                                          MessageInput.eTypeMessage.Information);


            confirmDelete.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
            confirmDelete.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
            confirmDelete.CastClose += this.CastClose;
            confirmDelete.CastRefresh += new ElveVio.dvGeneralEvent(ConsumableDeleteConfirmation);
            this.CastOpen(confirmDelete);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The source is the message's eResponse, and Cancel leaves everything as is. Any other
        /// answer deletes the row behind the selected item and removes just that one item from the
        /// list.
        /// </summary>
        private void ConsumableDeleteConfirmation(object source)
        {
            MessageInput.eResponse response = (MessageInput.eResponse)source;

            if (response == MessageInput.eResponse.Left) { return; }

            Cursor.Current = Cursors.WaitCursor;

            DalvoTra.Tables.Consumable.ConsumableRow consumableRow = Helper.Shortcut.Data.Database.Tables.Consumable.FindByID((long)listControl.SelectedItem.Value);
            // If the ID no longer finds a row, nothing is deleted, but the list is still rebuilt
            // with its total.
            if (consumableRow != null) { Helper.Shortcut.Data.Database.Tables.Consumable.Delete(consumableRow); }

            SetDataConsumable();
            Cursor.Current = Cursors.Default;
        }

        
        /// <summary>
        /// Tapping an item opens it for editing. When nothing is selected or the item's value is
        /// null, the tap is ignored.
        /// </summary>
        void listControlSelectedItemClicked(object sender, EventArgs e)
        {
            if ((listControl.SelectedItem == null) || (listControl.SelectedItem.Value == null)) { return; }

            EditConsumable((long)listControl.SelectedItem.Value);
        }

        /// <summary>
        /// The source is ignored, so any refresh from the detail form rebuilds the full list.
        /// </summary>
        private void RefreshConsumableRow(object source)
        {
            SetDataConsumable(); 
        }

        
        private void MenuEventCasted(object source) 
        {
            // Add opens a new row with ID -1, Edit needs a selected item, and Delete checks the
            // selection itself. Other menu values do nothing.
            TControl.eSuplimentMenu eSuplimentMenu = (TControl.eSuplimentMenu)source;
            
            switch (eSuplimentMenu)
            {
                case eSuplimentMenu.New:
                    EditConsumable(-1);
                    break;

                case eSuplimentMenu.Edit:
                    if (listControl.SelectedItem != null && listControl.SelectedItem.Value != null) { EditConsumable((long)listControl.SelectedItem.Value); }
                    break;

                case eSuplimentMenu.Delete:
                    DeleteConsumable();
                    break;
            }  
        }
    }
}
