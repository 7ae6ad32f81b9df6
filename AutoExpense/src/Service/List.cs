/*
 * Lists service records for a vehicle and date range, with one item per record followed by a
 * summary item of total, minimum, maximum and average amount. SetRange stores the range, reloads
 * the display rows and rebuilds the list. Deleting a record and a refresh request from a detail
 * form both call SetRange again with the stored values, so SetRange must run before either. The
 * right soft key opens a menu whose choice reaches MenuChoosed, which opens a detail form for a
 * new or selected record or starts a delete confirmation. Double-click follows the edit path.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using TControl;
using ElveVio;
using static DalvoTra.Tables.Service;
using static AutoExpense.Helper.Shortcut;
using AutoExpense.Helper;
using static DalvoTra.Tables.Auto;
using DalvoTra.Tables;

namespace AutoExpense.Service
{
    public partial class List : DefaultList
    {
        /// <summary>
        /// Loaded once per SetRange call and shared by every record item.
        /// </summary>
        private Image serviceImage;
        /// <summary>
        /// Translated labels filled by PerformTranslation; km, supplier and currency go into each
        /// item's text.
        /// </summary>
        private string km;
        private string liter;
        private string priceLiter;
        private string supplier;
        private string currency;

        /// <summary>
        /// The last range given to SetRange, kept so a delete or a detail refresh rebuilds the same
        /// list.
        /// </summary>
        private long idAuto;
        private long idDriver;
        private DateTime startingWith;
        private DateTime endingWith;

        /// <summary>
        /// Replaced by a new menu on each RightMenu call.
        /// </summary>
        TControl.Menu menu = new TControl.Menu();

        public List()
        {
            this.InitializeComponent();
            
            if (Data.IsRuntime)
            {
                // Integer division: a form 320 pixels high gives items 320 / 8 + 20 = 60 pixels
                // high.
                listControl.ItemHeight = Bounds.Height / 8 + 20; // Display count item
                listControl.FontTitle = new Font("Verdana", 10, FontStyle.Bold);

                this.PerformTranslation();
            }
        }

        public override void RightMenu()
        {
            // A fresh menu is built on every call, so its three items and handlers are added once
            // per menu.
            menu = new TControl.Menu();

            menu.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            menu.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");

            menu.CastClose += (CastClose);
            menu.CastOpen += (CastOpen);
            // The value passed as the last AddItem argument comes back here, and MenuChoosed casts
            // it to eSuplimentMenu.
            menu.CastRefresh += (MenuChoosed);

            menu.listControl.AddItem(Data.Database.Tables.Translation.Translate("New"), null, Media.Image("New"), eSuplimentMenu.New);
            menu.listControl.AddItem(Data.Database.Tables.Translation.Translate("Edit"), null, Media.Image("Edit"), eSuplimentMenu.Edit);
            menu.listControl.AddItem(Data.Database.Tables.Translation.Translate("Delete"), null, Media.Image("Delete"), eSuplimentMenu.Delete);

            CastOpen(menu);
        }

        private void DeleteService()
        {
            // The summary item is added with a null value, so selecting it counts as no selection
            // and shows this warning.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
            {
                MessageInput messageInput = new MessageInput(Data.Database.Tables.Translation.Translate("Warning"),
                        Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"), MessageInput.eTypeMessage.Warning);
                messageInput.CustomMenu.Right = "OK";
                messageInput.CastClose += (CastClose);
                CastOpen(messageInput);
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                MessageInput messageInput = new MessageInput(Data.Database.Tables.Translation.Translate("Confirmation"),
                    String.Format(Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title),
                    MessageInput.eTypeMessage.Information);
                messageInput.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
                messageInput.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
                messageInput.CastClose += (CastClose);
                // The user's answer is passed to ServiceDeleteConfirmation.
                messageInput.CastRefresh += (new dvGeneralEvent(ServiceDeleteConfirmation));
                CastOpen(messageInput);
                Cursor.Current = Cursors.Default;
            }
        }

        private void ServiceDeleteConfirmation(object source)
        {
            MessageInput.eResponse response = (MessageInput.eResponse)source;
            // Left is the Cancel key, so the record is kept and the list is left as it is.
            if (response == MessageInput.eResponse.Left) return;

            Cursor.Current = Cursors.WaitCursor;
            // The selected ID is read again when the answer arrives. If no row matches it, nothing
            // is deleted, but the list is still rebuilt.
            DalvoTra.Tables.Service.ServiceRow serviceRow = Data.Database.Tables.Service.FindDisplayByID((long)listControl.SelectedItem.Value);
            if (serviceRow != null)
            {
                Data.Database.Tables.Service.Delete(serviceRow);
            }
            // Rebuilds from the stored range so the deleted record disappears.
            SetRange(idAuto, idDriver, startingWith, endingWith);
            Cursor.Current = Cursors.Default;
        }

        public void PerformTranslation()
        {
            if (!Data.IsRuntime) return;

            km = Data.Database.Tables.Translation.Translate("KM");
            liter = Data.Database.Tables.Translation.Translate("Liter");
            // Joins the price and liter labels with a slash.
            priceLiter = String.Format("{0}/{1}", Data.Database.Tables.Translation.Translate("Price"), liter);
            supplier = Data.Database.Tables.Translation.Translate("Supplier");
            currency = Data.Database.Tables.Translation.Translate("Currency");
        }

        private void MenuChoosed(object source)
        {
            eSuplimentMenu menuSelected = (eSuplimentMenu)source;

            if (menuSelected == eSuplimentMenu.New)
            {
                Cursor.Current = Cursors.WaitCursor;
                DalvoTra.Tables.Service.ServiceRow serviceRow = Data.Database.Tables.Service.NewServiceRow();
                // A new record is dated now rather than at a picked date.
                serviceRow.date = DateTime.Now;
                Detail detail = new Detail(serviceRow);
                detail.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                detail.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
                detail.CastClose += (CastClose);
                detail.CastOpen += (CastOpen);
                detail.CastRefresh += (new dvGeneralEvent(DetailAskedRefresh));
                // Only the New path checks LicenceTrial; the detail form is shown only when it
                // returns true.
                if (detail.LicenceTrial())
                {
                    CastOpen(detail);
                }
                Cursor.Current = Cursors.Default;
            }
            else if (menuSelected == eSuplimentMenu.Edit)
            {
                Cursor.Current = Cursors.WaitCursor;
                // The cursor is reset before the early return so it does not stay in the wait
                // state.
                if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                DalvoTra.Tables.Service.ServiceRow serviceRow = Data.Database.Tables.Service.FindDisplayByID((long)listControl.SelectedItem.Value);
                Detail detail = new Detail(serviceRow);
                detail.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                detail.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
                detail.CastClose += (CastClose);
                detail.CastOpen += (CastOpen);
                detail.CastRefresh += (new dvGeneralEvent(DetailAskedRefresh));
                CastOpen(detail);
                Cursor.Current = Cursors.Default;
            }
            else if (menuSelected == eSuplimentMenu.Delete)
            {
                DeleteService();
            }
        }

        /// <summary>
        /// Raised by a detail form; reloads the list with the stored range so saved changes appear.
        /// </summary>
        private void DetailAskedRefresh(object source)
        {
            SetRange(idAuto, idDriver, startingWith, endingWith);
        }

        internal void SetRange(long idAuto, long idDriver, DateTime startingWith, DateTime endingWith)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Old items are cleared first, so repeated calls never duplicate entries.
            listControl.Clear();

            this.idAuto = idAuto;
            this.idDriver = idDriver;
            this.startingWith = startingWith;
            this.endingWith = endingWith;

            this.Text = String.Format("{0}: {1}->{2}", Data.Database.Tables.Translation.Translate("ListService"),
                startingWith.ToString(Data.DateTimeFormat), endingWith.ToString(Data.DateTimeFormat));

            // Fills DisplayRows, which the loop and the summary below read.
            Data.Database.Tables.Service.GetDataByRange(idAuto, startingWith, endingWith);
            serviceImage = Media.Image("Service");

            for (int a = 0; a < Data.Database.Tables.Service.DisplayRows.Count; a++)
            {
                DalvoTra.Tables.Service.ServiceDisplayRow serviceRow = Data.Database.Tables.Service.DisplayRows[a];

                // The title shows date, amount and currency; the subtitle shows km and supplier.
                // IDService becomes the item value that Edit and Delete use to find the row.
                listControl.AddItem(String.Format("{0} : {1}{2}", serviceRow.Date.ToString(Data.DateShortFormat), serviceRow.Amount, currency),
                    String.Format("{0}:{1}; {2}:{3}", km, serviceRow.KM, supplier, serviceRow.Supplier),
                    serviceImage, serviceRow.IDService);

                // Marks each row that has been put into the list.
                serviceRow.ListAttached = true;
            }

            // The summary is added only when rows exist, because Min, Max and Average throw on an
            // empty sequence. For amounts 10, 20 and 45 it shows a total of 75, min 10, max 45 and
            // an average of 25.
            if (Data.Database.Tables.Service.DisplayRows.Count > 0)
            {
                listControl.AddItem(String.Format("{0}: {1}{2}",
                    Data.Database.Tables.Translation.Translate("Total"),
                    Data.Database.Tables.Service.DisplayRows.Sum(a => a.Amount),
                    currency),
                    String.Format("{0}:{1};{2}:{3};{4}:{5}",
                    Data.Database.Tables.Translation.Translate("Min"),
                    Data.Database.Tables.Service.DisplayRows.Min(a => a.Amount),
                    Data.Database.Tables.Translation.Translate("Max"),
                    Data.Database.Tables.Service.DisplayRows.Max(a => a.Amount),
                    Data.Database.Tables.Translation.Translate("Avg"),
                    Math.Round(Data.Database.Tables.Service.DisplayRows.Average(a => a.Amount), 2)), Media.ColorListTotal, null);
            }

            // A blank item is always appended last, even when the range has no records.
            listControl.AddItem(string.Empty, string.Empty, null);

            Cursor.Current = Cursors.Default;
        }

        private void listControl_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the summary item, whose value is null, does nothing.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
                return;

            this.MenuChoosed(eSuplimentMenu.Edit);
        }
    }
}
