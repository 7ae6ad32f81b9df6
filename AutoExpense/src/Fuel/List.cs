/*
 * Shows the refuelling records for one auto, driver and date range as a list with totals, and
 * handles creating, editing and deleting them through pop-up forms. SetRange loads the display
 * rows and fills listControl. It also stores its arguments, so DetailAskedRefresh and
 * FuelDeleteConfirmation can rebuild the list with the same range. RightMenu opens a menu whose
 * choice comes back through CastRefresh into MenuChoosed, and a double-click goes straight to
 * Edit. Detail forms and message boxes are opened with CastOpen and wired to this list's
 * CastClose, CastOpen and CastRefresh handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using static AutoExpense.Helper.Shortcut;
using System.Linq;

namespace AutoExpense.Fuel
{
	public class List : DefaultList
	{
		#region Non-Disaplyed Area


		/// <summary>
		/// Translated labels, set by the constructor only at runtime; SetRange uses them to build
		/// each item's detail text, and it re-reads currency on every call.
		/// </summary>
		string km;
		string liter;
		string priceLiter;
		string supplier;
		string currency;
		Image fuelImage;
		/// <summary>
		/// The range last passed to SetRange, kept so a refresh after save or delete reloads the
		/// same selection; until SetRange runs they hold default values.
		/// </summary>
		long idAuto, idDriver;
		DateTime startingWith, endingWith;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                listControl.DoubleClick -= new System.EventHandler(listControl_DoubleClick);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // listControl
            // 
            this.listControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.listControl.DoubleClick += new System.EventHandler(this.listControl_DoubleClick);
            // 
            // List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "List";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Constructor

        public List()
        {
            #region Non-Displayed Area

            InitializeComponent();

            // Outside runtime the labels stay null, and the fonts and item height keep the values
            // set by InitializeComponent.
            if (Data.IsRuntime)
            {
                km = Data.Database.Tables.Translation.Translate("KM");
                liter = Data.Database.Tables.Translation.Translate("Liter");
                priceLiter = String.Format("{0}/{1}", Data.Database.Tables.Translation.Translate("Price"), liter);
                supplier = Data.Database.Tables.Translation.Translate("Supplier");
                currency = Data.Database.Tables.Translation.Translate("Currency");

                listControl.FontTitle = new Font("Verdana", 10, FontStyle.Bold);
                // Uses integer division on the current height, e.g. a height of 400 gives 400 / 8
                // + 50 = 100.
                listControl.ItemHeight = this.Bounds.Height / 8 + 50;
            }
            #endregion
        }

        public void PerformTranslation()
        {
            if (!Data.IsRuntime)
                return;
            // SetRange also assigns Text, so whichever of the two runs last decides the caption.
            Text = String.Format("{0}: {1}", Data.Database.Tables.Translation.Translate("Fuel"), Data.Auto.Description);
        }

        #endregion

        #region General Event Handler

        /// <summary>
        /// Handle Right Mouse Button Event
        /// </summary>
        TControl.Menu menu = new TControl.Menu();




        /// <summary>
        /// source is the Value of the chosen menu item, which RightMenu sets to an eSuplimentMenu
        /// member, so the cast holds for items built there.
        /// </summary>
        private void MenuChoosed(object source)
        {
            eSuplimentMenu menuSelected = (eSuplimentMenu)source;
            if (menuSelected == eSuplimentMenu.New)
            {
                Cursor.Current = Cursors.WaitCursor;

                DalvoTra.Tables.Fuel.FuelRow newFuel = Data.Database.Tables.Fuel.NewFuelRow();
                // The new row starts dated now; Detail receives it and is responsible for saving
                // it.
                newFuel.date = DateTime.Now;
                Detail frmDetail = new Detail(newFuel);
                frmDetail.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                frmDetail.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
                frmDetail.CastClose += this.CastClose;
                frmDetail.CastOpen += this.CastOpen;
                frmDetail.CastRefresh += this.DetailAskedRefresh;

                // When LicenceTrial returns false no form opens, but the cursor is still reset
                // below.
                if (frmDetail.LicenceTrial())
                    CastOpen(frmDetail);

                Cursor.Current = Cursors.Default;
            }
            else if (menuSelected == eSuplimentMenu.Edit)
            {
                if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
                    return;
                Cursor.Current = Cursors.WaitCursor;

                // Value is the IDFuel that SetRange passed to AddItem, so the cast to long holds
                // for record rows; the totals rows carry null and were turned away above.
                DalvoTra.Tables.Fuel.FuelRow fuel = Data.Database.Tables.Fuel.FindOrGetById((long)listControl.SelectedItem.Value);
                Detail frmDetail = new Detail(fuel);
                frmDetail.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Exit");
                frmDetail.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
                frmDetail.CastClose += this.CastClose;
                frmDetail.CastOpen += this.CastOpen;
                frmDetail.CastRefresh += this.DetailAskedRefresh;
                CastOpen(frmDetail);

                Cursor.Current = Cursors.Default;
            }
            else if (menuSelected == eSuplimentMenu.Delete)
            {
                DeleteFuel();
            }
        }

        private void DetailAskedRefresh(object source)
        {
            // The whole list is rebuilt, so a new entry takes its place among the others and the
            // totals follow.
            SetRange(idAuto, idDriver, startingWith, endingWith);
        }

        #endregion

        #region General Function
        /// <summary>
        /// Clears the list, stores the range, sets the caption, loads the rows, then adds one item
        /// per row followed by three totals rows and a blank row.
        /// </summary>
        internal void SetRange(long idAuto, long idDriver, DateTime startingWith, DateTime endingWith)
        {
            listControl.Clear();
            this.idAuto = idAuto;
            this.idDriver = idDriver;
            this.startingWith = startingWith;
            this.endingWith = endingWith;
            Text = string.Format("{0}: {1}->{2}", Data.Database.Tables.Translation.Translate("ListFuel"), startingWith.ToString(Data.DateTimeFormat), endingWith.ToString(Data.DateTimeFormat));
            // Fills DisplayRows, which the loop below reads, so this must come before it.
            Data.Database.Tables.Fuel.GetDataByRange(idAuto, idDriver, startingWith, endingWith);
            fuelImage = Media.Image("Fuel");
            currency = Data.Database.Tables.Translation.Translate("Currency");
            // Each display row is flagged ListAttached once it has an item in the list.
            for (int i = 0; i < Data.Database.Tables.Fuel.DisplayRows.Count; i++)
            {
                DalvoTra.Tables.Fuel.FuelDisplayRow refuel = Data.Database.Tables.Fuel.DisplayRows[i];
                // The title has no space before the currency, e.g. an amount of 45.5 with a
                // currency label "EUR" shows "…: 45.5EUR". The detail reads
                // "KM:12000;Price/Liter:1.5;Liter:30;" followed by a new line and "Supplier:…".
                listControl.AddItem(string.Format("{0}: {1}{2}", refuel.Date.ToString(Data.DateShortFormat), refuel.Amount, currency),
                    string.Format("{0}:{1};{2}:{3};{4}:{5};\r\n{6}:{7}", km, refuel.KM, priceLiter, refuel.Price, liter, refuel.Liters, supplier, refuel.Supplier), fuelImage, refuel.IDFuel);
                refuel.ListAttached = true;
            }

            // The three totals rows and the blank row carry a null value, so they are not
            // refuelling records; double-click and Edit ignore them, and Delete warns as with no
            // selection.
            listControl.AddItem(string.Format("{0}: {1} {2}", Data.Database.Tables.Translation.Translate("Total"), Math.Round(Data.Database.Tables.Fuel.DisplayRows.Sum(w => w.Amount), Data.RoundBy), Data.Database.Tables.Translation.Translate("Currency")),
                   string.Empty, Media.ColorListTotal, null);
            // Each sum is rounded to Data.RoundBy decimals, and an empty range gives 0 for each
            // sum and for the record count.
            listControl.AddItem(string.Format("{0} {1}: {2}", Data.Database.Tables.Translation.Translate("Total"), Data.Database.Tables.Translation.Translate("Liter"), Math.Round(Data.Database.Tables.Fuel.DisplayRows.Sum(w => w.Liters), Data.RoundBy)),
                   string.Empty, Media.ColorListTotal, null);
            listControl.AddItem(string.Format("{0} {1}: {2}", Data.Database.Tables.Translation.Translate("Total"), Data.Database.Tables.Translation.Translate("Records"),
                Data.Database.Tables.Fuel.DisplayRows.Count()), string.Empty, Media.ColorListTotal, null);
            // A trailing empty item with no image and no value.
            listControl.AddItem(string.Empty, string.Empty, null);

        }

        /// <summary>
        /// With no selection, or with a totals row selected, only an information box with a single
        /// OK key opens. Otherwise a confirmation naming the selected title opens, and its answer
        /// arrives in FuelDeleteConfirmation through CastRefresh.
        /// </summary>
        private void DeleteFuel()
        {
            MessageInput confirm;
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
            {
                confirm = new MessageInput(Data.Database.Tables.Translation.Translate("Warning"),
                    Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"), MessageInput.eTypeMessage.Information);
                confirm.CustomMenu.Right = "OK";
                confirm.CastClose += this.CastClose;
                CastOpen(confirm);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            confirm = new MessageInput(Data.Database.Tables.Translation.Translate("Confirmation"),
                string.Format(Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title), MessageInput.eTypeMessage.Information);
            confirm.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            confirm.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
            confirm.CastClose += this.CastClose;
            confirm.CastRefresh += this.FuelDeleteConfirmation;
            CastOpen(confirm);

            Cursor.Current = Cursors.Default;
        }

        private void FuelDeleteConfirmation(object source)
        {
            MessageInput.eResponse response = (MessageInput.eResponse)source;
            // Only the left key (Cancel) aborts; any other response goes on to delete.
            if (response == MessageInput.eResponse.Left)
                return;

            Cursor.Current = Cursors.WaitCursor;

            // The id is read from the selection at the moment the answer arrives, not when the
            // dialog was opened. If no display row matches, nothing is deleted, but the list is
            // still rebuilt.
            DalvoTra.Tables.Fuel.FuelDisplayRow Fuel = Data.Database.Tables.Fuel.FindDisplayByID((long)listControl.SelectedItem.Value);
            if (Fuel != null)
                Data.Database.Tables.Fuel.Delete(Fuel);

            // The whole list is rebuilt, so the totals and the count match the remaining entries.
            SetRange(idAuto, idDriver, startingWith, endingWith);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A fresh menu is built on every call and replaces the one created by the field
        /// initializer. Each item's value is an eSuplimentMenu member that MenuChoosed casts back.
        /// </summary>
        public override void RightMenu()
        {
            menu = new TControl.Menu();
            menu.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            menu.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
            menu.CastClose += this.CastClose;
            menu.CastOpen += this.CastOpen;
            menu.CastRefresh += this.MenuChoosed;
            menu.listControl.AddItem(Data.Database.Tables.Translation.Translate("New"), null, Media.Image("New"), eSuplimentMenu.New);
            menu.listControl.AddItem(Data.Database.Tables.Translation.Translate("Edit"), null, Media.Image("Edit"), eSuplimentMenu.Edit);
            menu.listControl.AddItem(Data.Database.Tables.Translation.Translate("Delete"), null, Media.Image("Delete"), eSuplimentMenu.Delete);

            CastOpen(menu);
        }

        /// <summary>
        /// The same guard as Edit, so double-clicking a totals row or the blank row does nothing.
        /// </summary>
        private void listControl_DoubleClick(object sender, EventArgs e)
        {
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
                return;
            MenuChoosed(eSuplimentMenu.Edit);
        }
        #endregion
    }
}
