/*
 * Shows the consumables or the spare parts of one service as a list with a totals line, and opens
 * detail or message screens to add, edit or delete them. The MenuChild field picks which of the
 * two tables every method works on. Assigning ServiceRow loads the list through SetRange, so
 * MenuChild has to be set first. Menu events from the base list arrive at MenuEventCasted, which
 * routes New, Edit and Delete to the matching method, and each of these opens its screen through
 * CastOpen rather than showing it itself. Refresh events, whether from a detail or after a delete,
 * end in SetRange, which rebuilds the whole list from the database.
 */
using AutoExpense.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TControl;
using static DalvoTra.Tables.ServiceConsumable;
using static DalvoTra.Tables.ServiceSparePart;
using ElveVio;

namespace AutoExpense.Service
{
    /// <summary>
    /// Class ListChild
    /// </summary>
    public class ListChild : DefaultList
    {
        /// <summary>
        /// Component Collection
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// MenuChild： field of ListChild
        /// </summary>
        public eMenuChild MenuChild;
        /// <summary>
        /// ServiceRow field of ListChild
        /// </summary>
        private DalvoTra.Tables.Service.ServiceRow serviceRow;

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Is Disposing?</param>
        protected override void Dispose(bool disposing)
        {
            // The container created in InitializeComponent is released only on an explicit
            // dispose, when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles Initialize Component
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        /// <summary>
        /// Initiate Class ListChild
        /// </summary>
        public ListChild()
        {
            InitializeComponent();

            // Supplementary menu picks arrive as a boxed eSuplimentMenu value and are routed by
            // MenuEventCasted.
            this.CastSupplimentarMenu += new dvGeneralEvent(MenuEventCasted);
            // A detail that saved a line reaches this handler too, so the open list reloads it.
            this.CastRefresh += new dvGeneralEvent(ChildAskedRefresh);
        }

        /// <summary>
        /// Handles ChildAskedRefresh
        /// </summary>
        private void ChildAskedRefresh(object source)
        {
            // Runs on every refresh cast through this list, including the one the delete
            // confirmation raises itself. ServiceRow must already be set, because SetRange reads
            // its IDService.
            SetRange();
        }

        /// <summary>
        /// Gets or sets the ServiceRow property
        /// </summary>
        public DalvoTra.Tables.Service.ServiceRow ServiceRow
        {
            get
            {
                return serviceRow;
            }
            set
            {
                serviceRow = value;

                // A null row is stored but nothing is loaded, so the list keeps whatever items it
                // last showed.
                if (value == null)
                    return;

                // Loads the list for the new service at once. MenuChild must already hold the
                // wanted table, because SetRange branches on it.
                SetRange();
            }
        }

        /// <summary>
        /// Handles NewServiceChild
        /// </summary>
        private void NewServiceChild()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Any MenuChild other than Consumable takes the spare part branch, here and in every
            // other method of this list.
            if (MenuChild == eMenuChild.Consumable)
            {
                // A fresh row is taken from the table and tied to the open service through
                // IDService. This method does not add it to the table; it only hands it to the
                // detail screen.
                DalvoTra.Tables.ServiceConsumable.ServiceConsumableRow row = Helper.Shortcut.Data.Database.Tables.ServiceConsumable.NewServiceConsumableRow();
                row.IDService = ServiceRow.IDService;

                DetailConsumable detail = new DetailConsumable(row);
                
                // The detail's close, open and refresh events are tied to this list's own. The
                // detail is therefore shown and closed through the same channel, and its refresh
                // reaches the handlers on this list's CastRefresh, including ChildAskedRefresh.
                detail.CastClose += CastClose;
                detail.CastOpen += CastOpen;
                detail.CastRefresh += CastRefresh;

                // Both menu captions are looked up by key in the Translation table each time a
                // detail opens.
                detail.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
                detail.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");

                // The detail is not shown here; CastOpen passes it to whatever handles this list's
                // open event.
                CastOpen(detail);
            }
            else
            {
                DalvoTra.Tables.ServiceSparePart.ServiceSparePartRow row = Helper.Shortcut.Data.Database.Tables.ServiceSparePart.NewServiceSparePartRow();
                row.IDService = ServiceRow.IDService;

                DetailServiceSparePart detail = new DetailServiceSparePart(row);

                detail.CastClose += CastClose;
                detail.CastOpen += CastOpen;
                detail.CastRefresh += CastRefresh;

                detail.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
                detail.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");

                CastOpen(detail);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles EditServiceChild
        /// </summary>
        private void EditServiceChild()
        {
            // Returns quietly when nothing is selected, and also on the totals and blank lines,
            // which SetRange adds with a null value.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
                return;

            Cursor.Current = Cursors.WaitCursor;

            if (MenuChild == eMenuChild.Consumable)
            {
                // The item's value is the ID that SetRange stored from IDServiceConsumable or
                // IDServiceSparePart, so the cast to long matches what was added.
                DalvoTra.Tables.ServiceConsumable.ServiceConsumableRow row = Helper.Shortcut.Data.Database.Tables.ServiceConsumable.FindByID((long)listControl.SelectedItem.Value);
                
                DetailConsumable detail = new DetailConsumable(row);

                detail.CastClose += CastClose;
                detail.CastOpen += CastOpen;
                detail.CastRefresh += CastRefresh;

                detail.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
                detail.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");

                CastOpen(detail);
            }
            else
            {
                DalvoTra.Tables.ServiceSparePart.ServiceSparePartRow row = Helper.Shortcut.Data.Database.Tables.ServiceSparePart.FindByID((long)listControl.SelectedItem.Value);

                DetailServiceSparePart detail = new DetailServiceSparePart(row);

                detail.CastClose += CastClose;
                detail.CastOpen += CastOpen;
                detail.CastRefresh += CastRefresh;

                detail.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
                detail.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");

                CastOpen(detail);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles DeleteServiceChild
        /// </summary>
        private void DeleteServiceChild()
        {
            MessageInput message;

            // With no selection, or the summary or blank line, the user gets a warning and nothing
            // is deleted.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
            {
                message = new MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Warning"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"), MessageInput.eTypeMessage.Warning);
                message.CustomMenu.Right = "OK";
                message.CastClose += CastClose;
                CastOpen(message);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // The selected item's title is put into the confirmation text. The actual delete
            // happens only in ServiceChildDeleteConfirmation, when the dialog reports its response.
            message = new MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Confirmation"), string.Format(Helper.Shortcut.Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title), MessageInput.eTypeMessage.Information);
            message.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
            message.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
            message.CastClose += CastClose;
            // The dialog's refresh event carries the user's response. Wiring it to
            // ServiceChildDeleteConfirmation is what turns OK into a delete.
            message.CastRefresh += ServiceChildDeleteConfirmation;
            CastOpen(message);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Service Child Delete Confirmation Result From MessageInput Form
        /// </summary>
        private void ServiceChildDeleteConfirmation(object source)
        {
            // The source is the dialog's boxed response. A Left response, which is the Cancel
            // button set in DeleteServiceChild, stops here, and any other response deletes.
            MessageInput.eResponse response = (MessageInput.eResponse)source;
            if (response == MessageInput.eResponse.Left)
                return;

            Cursor.Current = Cursors.WaitCursor;

            if (MenuChild == eMenuChild.Consumable)
            {
                // The ID is read from the list's selection at response time, not from when the
                // dialog was opened.
                DalvoTra.Tables.ServiceConsumable.ServiceConsumableRow row = Helper.Shortcut.Data.Database.Tables.ServiceConsumable.FindByID((long)listControl.SelectedItem.Value);
                // If the row is no longer in the table, it is skipped without error, but the item
                // is still taken off the list below.
                if (row != null)
                    Helper.Shortcut.Data.Database.Tables.ServiceConsumable.Delete(row);
            }
            else
            {
                DalvoTra.Tables.ServiceSparePart.ServiceSparePartRow row = Helper.Shortcut.Data.Database.Tables.ServiceSparePart.FindByID((long)listControl.SelectedItem.Value);
                if (row != null)
                    Helper.Shortcut.Data.Database.Tables.ServiceSparePart.Delete(row);
            }

            // The item is removed at once, and the refresh that follows rebuilds the list,
            // including the totals line.
            listControl.RemoveItem(listControl.SelectedItem);
            // The list reloads its totals and the service its amount.
            if (CastRefresh != null)
                CastRefresh(null);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles MenuEventCasted
        /// </summary>
        private void MenuEventCasted(object source)
        {
            // Values other than New, Edit and Delete fall through the switch and do nothing.
            eSuplimentMenu MenuID = (eSuplimentMenu)source;

            switch (MenuID)
            {
                case eSuplimentMenu.New:
                    NewServiceChild();
                    break;

                case eSuplimentMenu.Edit:
                    EditServiceChild();
                    break;

                case eSuplimentMenu.Delete:
                    DeleteServiceChild();
                    break;
            }
        }

        /// <summary>
        /// Handles SetRange
        /// </summary>
        internal void SetRange()
        {
            // Outside runtime, as the IsRuntime flag reports, the method returns before clearing,
            // so the list's items stay as they were.
            if (!Helper.Shortcut.Data.IsRuntime)
                return;

            Cursor.Current = Cursors.WaitCursor;
            // Every call starts from an empty list, so repeated refreshes never duplicate lines.
            listControl.Clear();

            string strAmount = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Amount");
            string strCurrency = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Currency");

            if (MenuChild == eMenuChild.Consumable)
            {
                Image imgConsumable = Helper.Shortcut.Media.Image("Consumable");
                this.Text = string.Format("{0} {1}: {2}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("List"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Consumable"), ServiceRow.IDService);

                // This call reloads the given service's lines into DisplayRows, which still holds
                // the lines of services shown before, so the list takes this service's lines alone.
                Helper.Shortcut.Data.Database.Tables.ServiceConsumable.GetDisplayRowsByIDService(ServiceRow.IDService);
                List<ServiceConsumableDisplayRow> consumables = Helper.Shortcut.Data.Database.Tables.ServiceConsumable.DisplayRows.FindAll(a => a.IDService == ServiceRow.IDService);
                for (int i = 0; i < consumables.Count; i++)
                {
                    ServiceConsumableDisplayRow row = consumables[i];
                    // Each line shows the consumable as title and the amount plus currency text as
                    // subtitle. It keeps the line's ID as its value for Edit and Delete.
                    listControl.AddItem(row.Consumable, string.Format("{0}: {1}{2}", strAmount, row.Amount, strCurrency), imgConsumable, row.IDServiceConsumable);

                    // Each display row put on the list is flagged ListAttached.
                    row.ListAttached = true;
                }

                // The summary line is added only when at least one line exists, which keeps Min,
                // Max and Average away from an empty list. For example, amounts 10, 20 and 35 give
                // Total 65, Min 10, Max 35 and Avg 21.67, because 65 / 3 = 21.666... is rounded to
                // two places. Its value is null, so Edit and Delete ignore it.
                if (consumables.Count > 0)
                {
                    listControl.AddItem(string.Format("{0}: {1}{2}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Total"), consumables.Sum(a => a.Amount), strCurrency), string.Format("{0}:{1};{2}:{3};{4}:{5}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Min"), consumables.Min(a => a.Amount), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Max"), consumables.Max(a => a.Amount), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Avg"), Math.Round(consumables.Average(a => a.Amount), 2)), Helper.Shortcut.Media.ColorListTotal, null);
                }
            }
            else
            {
                Image imgSparePart = Helper.Shortcut.Media.Image("SparePart");
                // The spare part title takes the whole pattern from the ListSparePart translation,
                // with the service ID as its only argument.
                this.Text = string.Format(Helper.Shortcut.Data.Database.Tables.Translation.Translate("ListSparePart"), ServiceRow.IDService);

                Helper.Shortcut.Data.Database.Tables.ServiceSparePart.GetDisplayRowsByIDService(ServiceRow.IDService);
                // As in the consumable branch, DisplayRows is filtered by IDService so that only
                // this service's spare parts are listed.
                List<ServiceSparePartDisplayRow> spareParts = Helper.Shortcut.Data.Database.Tables.ServiceSparePart.DisplayRows.FindAll(a => a.IDService == ServiceRow.IDService);
                for (int i = 0; i < spareParts.Count; i++)
                {
                    ServiceSparePartDisplayRow row = spareParts[i];
                    // Here the subtitle shows the amount without the currency text, while the
                    // total line below still appends it.
                    listControl.AddItem(row.SparePart, string.Format("{0}: {1}", strAmount, row.Amount), imgSparePart, row.IDServiceSparePart);
                    
                    row.ListAttached = true;
                }

                if (spareParts.Count > 0)
                {
                    listControl.AddItem(string.Format("{0}: {1}{2}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Total"), spareParts.Sum(a => a.Amount), strCurrency), string.Format("{0}:{1};{2}:{3};{4}:{5}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Min"), spareParts.Min(a => a.Amount), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Max"), spareParts.Max(a => a.Amount), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Avg"), Math.Round(spareParts.Average(a => a.Amount), 2)), Helper.Shortcut.Media.ColorListTotal, null);
                }
            }

            // A trailing item with an empty title and no value ends every list, even an empty one.
            // Its null value makes Edit and Delete treat it as no selection.
            listControl.AddItem(string.Empty, string.Empty, null);

            Cursor.Current = Cursors.Default;
        }
    }
}
