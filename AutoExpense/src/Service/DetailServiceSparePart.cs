/*
 * Edits one spare-part line of a service: the part is chosen from a combo, and the amount is typed
 * directly or entered through the shared on-screen keyboard. The constructor loads the combo items
 * and then assigns the row, whose setter copies Amount and IDSparePart into the controls; this
 * order lets SetItemByValue find the item. RightMenu validates the inputs, writes them to the row,
 * saves the ServiceSparePart table, raises CastRefresh, and leaves through LeftMenu. LeftMenu
 * removes the row from the table if its state is still New, then closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using AutoExpense.Helper;
using DalvoTra.Tables;
using static AutoExpense.Helper.Shortcut;

namespace AutoExpense.Service
{
    public partial class DetailServiceSparePart : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// The row being edited; its RowState chooses the title and decides whether LeftMenu
        /// removes it.
        /// </summary>
        private ServiceSparePart.ServiceSparePartRow serviceSparePartRow;
        #region InterfaceForm Members

        public DetailServiceSparePart(ServiceSparePart.ServiceSparePartRow serviceSparePartRow)
        {
            InitializeComponent();
            if (Data.IsRuntime)
            {
                this.BackColor = Media.ColorListBack;
                PerformDesign();
                // A new row gets a generic title; an existing one shows its IDService.
                if (serviceSparePartRow.RowState == ServiceSparePart.ServiceSparePartRow.eRowState.New)
                    this.Text = String.Format("{0} {1}", Data.Database.Tables.Translation.Translate("Detail"), Data.Database.Tables.Translation.Translate("SparePart"));
                else
                    this.Text = String.Format("{0}: {1}", Data.Database.Tables.Translation.Translate("Detail"), serviceSparePartRow.IDService);
                PerformTranslation();
                SetAndLinkData();
                // Assigned after SetAndLinkData, so the combo already holds items when its value
                // is selected.
                this.ServiceSparePartRow = serviceSparePartRow;
            }
        }

        /// <summary>
        /// These hide the base events and also hand each handler to the combo, so the combo's own
        /// windows open and close through the form's handlers.
        /// </summary>
        public new ElveVio.dvGeneralEvent CastOpen { get { return base.CastOpen; } set { base.CastOpen = value; sparePartComboBox.CastOpen = value; } }
        public new ElveVio.dvGeneralEvent CastClose { get { return base.CastClose; } set { base.CastClose = value; sparePartComboBox.CastClose += value; } }
        #endregion

        #region Public
        /// <summary>
        /// Assigning null only clears the field; the controls keep their current values.
        /// </summary>
        public ServiceSparePart.ServiceSparePartRow ServiceSparePartRow { get { return serviceSparePartRow; } set { serviceSparePartRow = value; if (value == null) return; amountNumericBox.Value = value.Amount; sparePartComboBox.SetItemByValue(value.IDSparePart); } }
        #endregion

        private void PerformDesign()
        {
            sparePartComboBox.Image = AutoExpense.Helper.Shortcut.Media.Image("Down");
            this.Invalidate();
        }

        private void SetAndLinkData()
        {
            if (Data.IsRuntime)
            {
                sparePartComboBox.ComboItems = Data.Database.Tables.SparePart.AsComboItems;
                // The box is set to decimal values, matching the decimal casts in RightMenu.
                amountNumericBox.typeValue = typeof(decimal);
            }
        }

        public void LeftMenu()
        {
            // A new line left unsaved is dropped from the table's rows, so a later Save does not
            // insert it.
            if (serviceSparePartRow.RowState == RowItem.eRowState.New)
                Data.Database.Tables.ServiceSparePart.Rows.Remove(serviceSparePartRow);
            CastClose(this);
        }

        public void RightMenu()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.Focus();
            // Earlier error marks are cleared, so only failures from this pass are shown.
            TControl.ErrorProvider.ClearErrors();
            bool isValid = true;

            // Both checks run before returning, so both fields can be flagged at once. The amount
            // must be strictly positive: 0 fails and 0.01 passes.
            if (sparePartComboBox.SelectedItem == null) { isValid = false; TControl.ErrorProvider.SetError(sparePartComboBox, Data.Database.Tables.Translation.Translate("DataNonValid")); }
            if ((decimal)amountNumericBox.Value <= 0) { isValid = false; TControl.ErrorProvider.SetError(amountNumericBox, Data.Database.Tables.Translation.Translate("DataNonValid")); }

            if (!isValid) { Cursor.Current = Cursors.Default; return; }

            // SelectedItem.Value is unboxed as long, so the combo items from
            // SparePart.AsComboItems must hold long values.
            serviceSparePartRow.IDSparePart = (long)sparePartComboBox.SelectedItem.Value;
            serviceSparePartRow.Amount = (decimal)amountNumericBox.Value;

            Data.Database.Tables.ServiceSparePart.Save();
            // Listeners receive the saved row; the event is raised only if something is
            // subscribed.
            if (CastRefresh != null) CastRefresh(serviceSparePartRow);

            LeftMenu();
            Cursor.Current = Cursors.Default;
        }

        public void PerformTranslation()
        {
            sparePartLabel.Text = Data.Database.Tables.Translation.Translate("SparePart");
            amountLabel.Text = Data.Database.Tables.Translation.Translate("Amount");
            amountKeyBoardButton.StandardText = Data.Database.Tables.Translation.Translate("Key");
        }

        private void amountKeyBoardButton_Click(object sender, EventArgs e)
        {
            // The keyboard is shared, so its title, starting value and numpad profile are set
            // again on each click.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = amountLabel.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = amountNumericBox.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            // The handler is detached before it is attached, so repeated clicks keep one
            // subscription; it is detached again after a successful parse.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(AmountResponseCasted);
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(AmountResponseCasted);
            AutoExpense.Helper.Session.KeyBoard.Show();
        }

        private void AmountResponseCasted(object source)
        {
            decimal newValue = 0;
            // decimal.Parse uses the current culture. On failure the method returns, leaving the
            // keyboard open and the handler attached, so the user can retry.
            try { newValue = decimal.Parse(source.ToString()); } catch { return; }
            amountNumericBox.Value = newValue;
            // After a successful parse, the handler is detached before the shared keyboard is
            // hidden.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(AmountResponseCasted);
            AutoExpense.Helper.Session.KeyBoard.Hide();
        }
    }
}
