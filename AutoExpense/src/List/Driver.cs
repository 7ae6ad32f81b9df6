/*
 * A list screen shows every driver as a row sorted by first name, followed by a translated
 * total-count row and a blank row, and lets the user create, edit or delete drivers. Clicking an
 * item or choosing Edit opens a detail view for the driver id stored as that item's value. New
 * opens the same view on a fresh row. Delete passes through two warning checks and then a
 * confirmation dialog, whose answer arrives later through a refresh callback. After a save or a
 * delete, the list is rebuilt from the driver table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static AutoExpense.Helper.Shortcut;
using TControl;
using DalvoTra.Tables;
using ElveVio;
using System.Linq;
using DriverRow = DalvoTra.Tables.Driver.DriverRow;

namespace AutoExpense.List
{
    public partial class Driver : DefaultList
    {
        private System.ComponentModel.IContainer components;
        private Image driverImage;
        
        protected override void Dispose(bool disposing)
        {
            // The menu and click handlers attached in the constructor are detached here only when
            // components is non-null.
            if (disposing && components != null)
            {
                CastSupplimentarMenu -= new dvGeneralEvent(MenuEventCasted);
                listControl.SelectedItemClicked -= new System.EventHandler(this.listControlSelectedItemClicked);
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
            this.SuspendLayout();
            // 
            // Driver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "Driver";
            this.ResumeLayout(false);
        }

        #endregion

        public Driver()
        {
            InitializeComponent();

            this.Text = string.Format("{0} {1}", 
                Data.Database.Tables.Translation.Translate("List"),
                Data.Database.Tables.Translation.Translate("Driver")
                );
            this.BackColor = Media.ColorListBack;
            // The list is filled before the menu and click handlers are attached, so no selection
            // event can reach them while the rows are being built.
            SetDataDriver();
            CastSupplimentarMenu += new dvGeneralEvent(MenuEventCasted);
            listControl.SelectedItemClicked += new System.EventHandler(this.listControlSelectedItemClicked);
        }

        private void SetDataDriver()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Clearing first means every call rebuilds the whole list; this method also runs after
            // a delete and whenever a detail view asks for a refresh.
            listControl.Clear();
            // Integer division sets the height from the form's bounds: a height of 320 gives 320/8
            // + 15 = 55.
            listControl.ItemHeight = (base.Bounds.Height / 8) + 15; 

            // The one image loaded on each rebuild is shared by every driver item.
            driverImage = Media.Image("Driver");

            // sort drivers by first name
            var QForDriverTable = from Drivers in Data.Database.Tables.Driver.Rows
                                  orderby Drivers.FirstName
                                  select Drivers;

            // Each item carries row.IDDriver as its value, and the click, Edit and Delete paths
            // cast that value back to long.
            foreach (DriverRow row in QForDriverTable)
            {
                this.listControl.AddItem(
                    string.Format("{0} {1}", row.FirstName, row.LastName), 
                    null, 
                    driverImage, 
                    row.IDDriver
                    );
                row.ListAttached = true;
            }

            // The count is taken from the whole driver table; it equals the number of items above
            // because the query filters nothing. The row is added without an id, so its value
            // stays null.
            this.listControl.AddItem(
                string.Format("{0} {1}: {2}",
                    Data.Database.Tables.Translation.Translate("Total"),
                    Data.Database.Tables.Translation.Translate("Records"),
                    Data.Database.Tables.Driver.Rows.Count), 
                    string.Empty, 
                    Media.ColorListTotal
                    );

            // A trailing empty row with no id; like the total row, it is rejected by every
            // null-value check.
            this.listControl.AddItem(string.Empty, string.Empty, null);

            Cursor.Current = Cursors.Default;
        }

        private void EditDriver(long idDriver)
        {
            DriverRow row = null;
            // Any id of zero or less creates a new row instead of looking one up; the New menu
            // passes -1 to take this path.
            if (idDriver > 0)
                row = Data.Database.Tables.Driver.FindByID(idDriver);
            else
                row = Data.Database.Tables.Driver.NewDriverRow();

            AutoExpense.Detail.Driver dview = new AutoExpense.Detail.Driver(row);
            dview.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            dview.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
            // The detail view's open and close requests are passed on through this list's own
            // events, and its refresh rebuilds the list.
            dview.CastClose += new dvGeneralEvent(CastClose);
            dview.CastOpen += new dvGeneralEvent(CastOpen);
            dview.CastRefresh += new dvGeneralEvent(RefreshDriverRow);
            CastOpen(dview);
        }

        private void DeleteDriver()
        {
            // Covers no selection and the total or blank rows, which carry no id.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
            {
                MessageInput msg = new MessageInput(
                    Data.Database.Tables.Translation.Translate("Warning"),
                    Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"),
                    MessageInput.eTypeMessage.Warning);

                msg.CustomMenu.Right = "OK";
                msg.CastClose += new dvGeneralEvent(this.CastClose);
                CastOpen(msg);
                return;
            }

            // The driver that is currently loaded in Data.Driver cannot be removed, so the user
            // gets a warning instead.
            if ((long)listControl.SelectedItem.Value == Data.Driver.IDDriver)
            {
                MessageInput msg = new MessageInput(
                    Data.Database.Tables.Translation.Translate("Warning"),
                    Data.Database.Tables.Translation.Translate("CurrentLoadedDriverCanNotBeDeleted"),
                    MessageInput.eTypeMessage.Warning);

                msg.CustomMenu.Right = "OK";
                msg.CastClose += new dvGeneralEvent(this.CastClose);
                CastOpen(msg);
                return;
            }

            // The delete itself does not happen here; the dialog is only opened, and the deletion
            // waits for its answer.
            Cursor.Current = Cursors.WaitCursor;
            MessageInput smsg = new MessageInput(
                Data.Database.Tables.Translation.Translate("Confirmation"),
                string.Format(Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title),
                (MessageInput.eTypeMessage.Information));

            smsg.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            smsg.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
            smsg.CastClose += new dvGeneralEvent(this.CastClose);
            // The dialog raises CastRefresh with its eResponse, which DriverDeleteConfirmation
            // casts back to decide.
            smsg.CastRefresh += new dvGeneralEvent(DriverDeleteConfirmation);
            CastOpen(smsg);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This handles the answer from the confirmation dialog. Any answer other than Left (Cancel)
        /// deletes the selected driver.
        /// </summary>
        private void DriverDeleteConfirmation(object source)
        {
            MessageInput.eResponse response = (MessageInput.eResponse)source;
            if (response == MessageInput.eResponse.Left) return;

            Cursor.Current = Cursors.WaitCursor;

            // The id is read from the selection that is still current when the dialog closes. The
            // list is rebuilt even if no matching row is found.
            DriverRow Drow = Data.Database.Tables.Driver.FindByID((long)listControl.SelectedItem.Value);
            if (Drow != null)
                Data.Database.Tables.Driver.Delete(Drow);

            // The list is rebuilt only after the delete, so the removed driver disappears from the
            // screen.
            SetDataDriver();
            Cursor.Current = Cursors.Default;
        }

        private void listControlSelectedItemClicked(object sender, System.EventArgs e)
        {
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
                return;
            
            // Clicking an existing driver goes straight to its detail view; the total and blank
            // rows were filtered out above.
            EditDriver((long)listControl.SelectedItem.Value);
        }

        private void RefreshDriverRow(object source)
        {
            SetDataDriver();
        }

        private void MenuEventCasted(object source)
        {
            TControl.eSuplimentMenu idSuplimentMenu = (TControl.eSuplimentMenu)source;
            switch (idSuplimentMenu)
            {
                case TControl.eSuplimentMenu.New:
                    // A negative id makes EditDriver open the detail view on a new row.
                    EditDriver(-1);
                    break;
                case TControl.eSuplimentMenu.Edit:
                    // Edit does nothing when no item, or the total or blank row, is selected.
                    if (listControl.SelectedItem != null && listControl.SelectedItem.Value != null)
                        EditDriver((long)listControl.SelectedItem.Value);
                    break;
                case TControl.eSuplimentMenu.Delete:
                    DeleteDriver();
                    break;
            }
        }
    }
}
