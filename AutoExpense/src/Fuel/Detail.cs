/*
 * Edits one fuel entry: supplier, date, kilometres, liters, price and amount. At runtime the
 * constructor sets the drop-down images, loads the fuel-type suppliers and the value types of the
 * numeric boxes, copies the row into the controls and translates the captions. RightMenu validates
 * the inputs and copies them, along with the current vehicle and driver, into the row. It then
 * saves the fuel table, raises CastRefresh and closes through LeftMenu, which removes a row that
 * is still new. Each numeric box has a Key button that opens the shared on-screen keyboard with
 * the numeric pad; its response handler parses the text and fills the box. CastOpen and CastClose
 * are passed on to the supplier and date controls. LicenceTrial refuses a new entry once a trial
 * licence has reached its row limit.
 */
using System;
using System.Windows.Forms;

using TControl;
using DalvoTra.Tables;
using ElveVio;

using Shortcut = AutoExpense.Helper.Shortcut;

namespace AutoExpense.Fuel
{
    public class Detail : DefaultForm, InterfaceForm
    {
        #region Private Attributes

        /// <summary>
        /// Entry being edited. LeftMenu, RightMenu, PerformTranslation and LicenceTrial all
        /// dereference it, so a row must be assigned before any of them runs.
        /// </summary>
        private DalvoTra.Tables.Fuel.FuelRow fuelRow;

        #endregion

        #region Constructor

        /// <summary>
        /// The supplier items are loaded before FuelRow is assigned, so SetItemByValue can find the
        /// row's supplier among them.
        /// </summary>
        public Detail(DalvoTra.Tables.Fuel.FuelRow fuelRow)
        {
            // The controls must exist before the runtime steps below set their images, items and
            // values.
            InitializeComponent();

            // Everything below reads runtime data and is skipped in the designer.
            if (Shortcut.Data.IsRuntime)
            {
                BackColor = Shortcut.Media.ColorListBack;
                PerformDesign();
                // The numeric boxes get their value types before FuelRow writes numbers into them.
                // PerformTranslation comes last because it reads the row's state for the caption.
                SetAndLinkData();
                FuelRow = fuelRow;
                PerformTranslation();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Method call by the child at the opening
        /// </summary>
        public new dvGeneralEvent CastOpen
        {
            get { return base.CastOpen; }
            // The same handler is given to the supplier and date controls, so their pop-ups open
            // through this form's host.
            set
            {
                base.CastOpen = value;
                supplierComboBox.CastOpen = value;
                dateTimePickerControl.CastOpen = value;
            }
        }

        /// <summary>
        /// Method call by the child at the closing
        /// </summary>
        public new dvGeneralEvent CastClose
        {
            get { return base.CastClose; }
            set
            {
                // The handler is also stored on the base form. LeftMenu calls CastClose through
                // this property, so it reaches the same handler the child controls use.
                base.CastClose = value;
                supplierComboBox.CastClose = value;
                dateTimePickerControl.CastClose = value;
            }
        }

        /// <summary>
        /// The fuel entry to edit
        /// </summary>
        public DalvoTra.Tables.Fuel.FuelRow FuelRow
        {
            get { return fuelRow; }
            set
            {
                fuelRow = value;

                // A null row is stored, but the controls keep whatever values they already hold.
                if (value == null)
                    return;

                // The supplier is selected by its id among the items loaded in SetAndLinkData. The
                // date and the four numbers are copied directly from the row.
                supplierComboBox.SetItemByValue(value.IDSupplier);
                dateTimePickerControl.DateTime = value.Date;
                kmNumericBox.Value = value.KM;
                literNumericBox.Value = value.Liters;
                priceNumericBox.Value = value.Price;
                amountNumericBox.Value = value.Amount;
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// Tests validity of trial mode
        /// </summary>
        /// <returns></returns>
        public bool LicenceTrial()
        {
            // The limit applies only to a new row (idFuel 0) under a trial licence. Editing an
            // existing row is never blocked.
            if (Shortcut.Data.Licence == "Trial" && this.FuelRow.idFuel == 0)
            {
                // For example, with 4 stored rows the check below fails and the new entry is
                // allowed. With 5 or more it is refused.
                int count = Shortcut.Data.Database.Tables.Fuel.RowCount();
                // With 5 rows already stored, a sixth new row is refused.
                if (count >= 5)
                {
                    // The refused row is dropped, so a later Save does not insert it.
                    Shortcut.Data.Database.Tables.Fuel.Rows.Remove(fuelRow);
                    // Session.Limit is told which feature hit the limit. The false result lets the
                    // caller stop before editing continues.
                    AutoExpense.Helper.Session.Limit(this, "Fuel");
                    return false;
                }
            }
            // Reached when the licence is not "Trial", when the row is not new, or when fewer than
            // 5 rows are stored.
            return true;
        }

        /// <summary>
        /// Performs design of the control. Attributes images on boutons
        /// </summary>
        private void PerformDesign()
        {
            // One image is loaded and shared by both drop-down controls.
            supplierComboBox.Image = Shortcut.Media.Image("Down");
            dateTimePickerControl.Image = supplierComboBox.Image;
            // Invalidate asks for a repaint so that the new images appear.
            Invalidate();
        }

        /// <summary>
        /// Sets the value and linked data on the control
        /// </summary>
        private void SetAndLinkData()
        {
            // These types must match the casts in RightMenu: the km box yields a long and the
            // others a decimal.
            if (Shortcut.Data.IsRuntime)
            {
                // Only suppliers of the Fuel type are offered, so a service supplier cannot be
                // chosen for a fuel entry.
                supplierComboBox.ComboItems = Shortcut.Data.Database.Tables.Supplier.AsComboItems(DalvoTra.Tables.Supplier.SupplierRow.eTypeSupplier.Fuel);
                kmNumericBox.typeValue = typeof(long);
                literNumericBox.typeValue = typeof(decimal);
                priceNumericBox.typeValue = typeof(decimal);
                amountNumericBox.typeValue = typeof(decimal);
            }
        }

        /// <summary>
        /// Checks entries validity
        /// </summary>
        /// <returns>False if error otherwise true</returns>
        private bool Validation()
        {
            // Put focus on window
            Focus();

            // Every invalid field gets its error marker at once.
            bool result = true;
            // Markers left from an earlier attempt are removed first, so only current problems
            // stay marked.
            TControl.ErrorProvider.ClearErrors();

            // A missing supplier is an error. RightMenu also reads SelectedItem.Value, which needs
            // a selected item.
            if (supplierComboBox.SelectedItem == null)
            {
                result = false;
                TControl.ErrorProvider.SetError(supplierComboBox, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }
            // Liters, price and amount must each be above zero. For example, 0 liters or a price
            // of -1 gets a marker.
            if ((decimal)literNumericBox.Value <= 0)
            {
                result = false;
                TControl.ErrorProvider.SetError(literNumericBox, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }
            if ((decimal)priceNumericBox.Value <= 0)
            {
                result = false;
                TControl.ErrorProvider.SetError(priceNumericBox, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }
            if ((decimal)amountNumericBox.Value <= 0)
            {
                result = false;
                TControl.ErrorProvider.SetError(amountNumericBox, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }

            // False if any check failed. The km value is not among the checks, so 0 km passes.
            return result;
        }
        #endregion

        #region Control Handler

        public void LeftMenu()
        {
            // A new entry left unsaved is dropped from the table's rows, so a later Save does not
            // insert it.
            if (fuelRow.RowState == RowItem.eRowState.New)
                Shortcut.Data.Database.Tables.Fuel.Rows.Remove(fuelRow);
            // The property getter returns the close handler stored on the base form.
            CastClose(this);
        }

        public void RightMenu()
        {
            // On failed validation the form stays open with its errors shown.
            if (Validation() == false)
                return;

            // The wait cursor is set only after validation passes. It is reset after the form has
            // closed.
            Cursor.Current = Cursors.WaitCursor;

            // The entry is always attached to the current vehicle and driver.
            fuelRow.IDAuto = Shortcut.Data.Auto.IDAuto;
            // The IDs come from the session's current vehicle and driver, not from any control on
            // this form.
            fuelRow.IdDriver = Shortcut.Data.Driver.IDDriver;
            // SelectedItem is not null here, because Validation has passed. Its Value holds the
            // supplier id.
            fuelRow.IDSupplier = (long)supplierComboBox.SelectedItem.Value;
            fuelRow.Date = dateTimePickerControl.DateTime;
            fuelRow.KM = (long)kmNumericBox.Value;
            fuelRow.Liters = (decimal)literNumericBox.Value;
            fuelRow.Price = (decimal)priceNumericBox.Value;
            fuelRow.Amount = (decimal)amountNumericBox.Value;
            // The fuel table is saved only after every field of the row has been set.
            Shortcut.Data.Database.Tables.Fuel.Save();

            // Refresh runs after Save and before the form closes, so listeners see the stored row.
            if (CastRefresh != null)
                CastRefresh(fuelRow);
            // LeftMenu closes the form. It removes the row only if the row is still in the New
            // state after Save.
            LeftMenu();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Performs translation of the control
        /// </summary>
        public void PerformTranslation()
        {
            // The designer has no runtime data, so translation is skipped there.
            if (!Shortcut.Data.IsRuntime)
                return;
            // A new row has no id to show yet, so the title uses a generic text for it.
            if (fuelRow.RowState == RowItem.eRowState.New)
                Text = string.Format("{0} {1}", Shortcut.Data.Database.Tables.Translation.Translate("Detail"),
                    Shortcut.Data.Database.Tables.Translation.Translate("Fuel"));
            else
                Text = string.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Detail"), fuelRow.IDFuel);
            // Each label text comes from a fixed translation key, replacing the English defaults
            // set in InitializeComponent.
            supplierLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Supplier");
            dateLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Date");
            kmLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("KM");
            literLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Liter");
            priceLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Price");
            amountLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Amount");
            kmKeyBoardButton.StandardText = Shortcut.Data.Database.Tables.Translation.Translate("Key");
            // The keyboard buttons share one translated caption.
            literKeyBoardButton.StandardText = kmKeyBoardButton.StandardText;
            priceKeyBoardButton.StandardText = kmKeyBoardButton.StandardText;
            amountKeyBoardButton.StandardText = kmKeyBoardButton.StandardText;
        }

        /// <summary>
        /// Shows keyboard
        /// </summary>
        private void kmKeyBoardButton_Click(object sender, EventArgs e)
        {
            // The keyboard opens with this field's label as its title and the box's current text
            // as its starting value, using the numeric pad profile.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = kmLabel.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = kmNumericBox.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            // The response handler is detached before it is attached, so repeated clicks keep one
            // subscription; it is detached again after a valid number arrives.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= KMResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += KMResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Show();
        }

        /// <summary>
        /// Called by the response of keyboard
        /// </summary>
        private void KMResponseCasted(object source)
        {
            long result = 0;
            try
            {
                // long.Parse accepts whole numbers only. For example, "12.5" or "1,200" fails, and
                // the keyboard stays open.
                result = long.Parse(source.ToString());
            }
            catch
            {
                // Unparsable input leaves the keyboard open and the handler attached, so the user
                // can type again.
                return;
            }

            // Only a number that parsed reaches the box and closes the keyboard.
            kmNumericBox.Value = result;

            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= KMResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Hide();
        }

        /// <summary>
        /// Shows keyboard
        /// </summary>
        private void literKeyBoardButton_Click(object sender, EventArgs e)
        {
            // Same steps as the km button, applied to the liters box.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = literLabel.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = literNumericBox.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= LiterResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += LiterResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Show();
        }

        /// <summary>
        /// Called by the response of keyboard
        /// </summary>
        private void LiterResponseCasted(object source)
        {
            decimal result = 0;
            try
            {
                // decimal.Parse follows the current culture, so the typed separator must match it.
                // For example, "12.5" parses under a culture that uses a point.
                result = decimal.Parse(source.ToString());
            }
            catch
            {
                // On a failed parse the liters box keeps its value, and the keyboard stays open
                // with this handler still attached.
                return;
            }

            literNumericBox.Value = result;

            // Detaching here keeps a later keyboard answer meant for another field out of the
            // liters box.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= LiterResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Hide();
        }

        /// <summary>
        /// Shows keyboard
        /// </summary>
        private void priceKeyBoardButton_Click(object sender, EventArgs e)
        {
            // Same steps as the km button, applied to the price box.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = priceLabel.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = priceNumericBox.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= PriceResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += PriceResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Show();
        }

        /// <summary>
        /// Called by the response of keyboard
        /// </summary>
        private void PriceResponseCasted(object source)
        {
            decimal result = 0;
            try
            {
                result = decimal.Parse(source.ToString());
            }
            catch
            {
                // On a failed parse the price box keeps its value, and the keyboard waits for
                // another try.
                return;
            }

            priceNumericBox.Value = result;

            // Detaching here keeps a later keyboard answer meant for another field out of the
            // price box.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= PriceResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Hide();
        }

        /// <summary>
        /// Shows keyboard
        /// </summary>
        private void amountKeyBoardButton_Click(object sender, EventArgs e)
        {
            // Same steps as the km button, applied to the amount box.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = amountLabel.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = amountNumericBox.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= AmountResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += AmountResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Show();
        }

        /// <summary>
        /// Called by the response of keyboard
        /// </summary>
        private void AmountResponseCasted(object source)
        {
            decimal result = 0;
            try
            {
                result = decimal.Parse(source.ToString());
            }
            catch
            {
                // On a failed parse the amount box keeps its value, and the keyboard waits for
                // another try.
                return;
            }

            amountNumericBox.Value = result;

            // Detaching here keeps a later keyboard answer meant for another field out of the
            // amount box.
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= AmountResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Hide();
        }
        #endregion

        #region Control Designer Code

        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose, never from a
            // finalizer pass.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private TControl.Label supplierLabel;
        private TControl.ComboBox supplierComboBox;
        private TControl.Label dateLabel;
        private TControl.DateTimePickerControl dateTimePickerControl;
        private TControl.Label kmLabel;
        private TControl.NumericBox kmNumericBox;
        private TControl.Label literLabel;
        private TControl.NumericBox literNumericBox;
        private TControl.Label priceLabel;
        private TControl.NumericBox priceNumericBox;
        private TControl.Label amountLabel;
        private TControl.NumericBox amountNumericBox;
        private DrameNex.Button kmKeyBoardButton;
        private DrameNex.Button literKeyBoardButton;
        private DrameNex.Button priceKeyBoardButton;
        private DrameNex.Button amountKeyBoardButton;

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds and places the controls and wires each Key button to its click handler. The fixed
        /// date given to the picker is replaced by the row's date whenever FuelRow is assigned a
        /// row.
        /// </summary>
        private void InitializeComponent()
        {
            this.supplierLabel = new TControl.Label();
            this.supplierComboBox = new TControl.ComboBox();
            this.dateLabel = new TControl.Label();
            this.dateTimePickerControl = new TControl.DateTimePickerControl();
            this.kmLabel = new TControl.Label();
            this.kmNumericBox = new TControl.NumericBox();
            this.literLabel = new TControl.Label();
            this.literNumericBox = new TControl.NumericBox();
            this.priceLabel = new TControl.Label();
            this.priceNumericBox = new TControl.NumericBox();
            this.amountLabel = new TControl.Label();
            this.amountNumericBox = new TControl.NumericBox();
            this.kmKeyBoardButton = new DrameNex.Button();
            this.literKeyBoardButton = new DrameNex.Button();
            this.priceKeyBoardButton = new DrameNex.Button();
            this.amountKeyBoardButton = new DrameNex.Button();
            this.SuspendLayout();
            // 
            // supplierLabel
            // 
            this.supplierLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.supplierLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.supplierLabel.ForeColor = System.Drawing.Color.White;
            this.supplierLabel.Location = new System.Drawing.Point(8, 26);
            this.supplierLabel.Name = "supplierLabel";
            this.supplierLabel.Size = new System.Drawing.Size(224, 17);
            this.supplierLabel.Text = "Supplier";
            // 
            // supplierComboBox
            // 
            this.supplierComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.supplierComboBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.supplierComboBox.Location = new System.Drawing.Point(8, 46);
            this.supplierComboBox.Name = "supplierComboBox";
            this.supplierComboBox.ShowValue = true;
            this.supplierComboBox.Size = new System.Drawing.Size(224, 20);
            this.supplierComboBox.TabIndex = 1;
            // 
            // dateLabel
            // 
            this.dateLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.dateLabel.ForeColor = System.Drawing.Color.White;
            this.dateLabel.Location = new System.Drawing.Point(8, 68);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(224, 17);
            this.dateLabel.Text = "Date";
            // 
            // dateTimePickerControl
            // 
            this.dateTimePickerControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerControl.DateTime = new System.DateTime(2010, 6, 23, 10, 32, 50, 646);
            this.dateTimePickerControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.dateTimePickerControl.Image = null;
            this.dateTimePickerControl.Location = new System.Drawing.Point(8, 86);
            this.dateTimePickerControl.Name = "dateTimePickerControl";
            this.dateTimePickerControl.Size = new System.Drawing.Size(224, 20);
            this.dateTimePickerControl.TabIndex = 2;
            // 
            // kmLabel
            // 
            this.kmLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.kmLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmLabel.ForeColor = System.Drawing.Color.White;
            this.kmLabel.Location = new System.Drawing.Point(5, 114);
            this.kmLabel.Name = "kmLabel";
            this.kmLabel.Size = new System.Drawing.Size(105, 21);
            this.kmLabel.Text = "KM";
            // 
            // kmNumericBox
            // 
            this.kmNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kmNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmNumericBox.Location = new System.Drawing.Point(113, 114);
            this.kmNumericBox.Name = "kmNumericBox";
            this.kmNumericBox.Size = new System.Drawing.Size(79, 21);
            this.kmNumericBox.TabIndex = 3;
            // 
            // literLabel
            // 
            this.literLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.literLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.literLabel.ForeColor = System.Drawing.Color.White;
            this.literLabel.Location = new System.Drawing.Point(5, 140);
            this.literLabel.Name = "literLabel";
            this.literLabel.Size = new System.Drawing.Size(105, 21);
            this.literLabel.Text = "Liter";
            // 
            // literNumericBox
            // 
            this.literNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.literNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.literNumericBox.Location = new System.Drawing.Point(113, 140);
            this.literNumericBox.Name = "literNumericBox";
            this.literNumericBox.Size = new System.Drawing.Size(79, 21);
            this.literNumericBox.TabIndex = 5;
            // 
            // priceLabel
            // 
            this.priceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.priceLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.priceLabel.ForeColor = System.Drawing.Color.White;
            this.priceLabel.Location = new System.Drawing.Point(5, 166);
            this.priceLabel.Name = "priceLabel";
            this.priceLabel.Size = new System.Drawing.Size(105, 21);
            this.priceLabel.Text = "Price";
            // 
            // priceNumericBox
            // 
            this.priceNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.priceNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.priceNumericBox.Location = new System.Drawing.Point(113, 166);
            this.priceNumericBox.Name = "priceNumericBox";
            this.priceNumericBox.Size = new System.Drawing.Size(79, 21);
            this.priceNumericBox.TabIndex = 7;
            // 
            // amountLabel
            // 
            this.amountLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.amountLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.amountLabel.ForeColor = System.Drawing.Color.White;
            this.amountLabel.Location = new System.Drawing.Point(5, 192);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new System.Drawing.Size(105, 21);
            this.amountLabel.Text = "Amount";
            // 
            // amountNumericBox
            // 
            this.amountNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.amountNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.amountNumericBox.Location = new System.Drawing.Point(113, 192);
            this.amountNumericBox.Name = "amountNumericBox";
            this.amountNumericBox.Size = new System.Drawing.Size(79, 21);
            this.amountNumericBox.TabIndex = 9;
            // 
            // kmKeyBoardButton
            // 
            this.kmKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kmKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.kmKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.kmKeyBoardButton.GradientStart = 20;
            this.kmKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.kmKeyBoardButton.Location = new System.Drawing.Point(193, 114);
            this.kmKeyBoardButton.Name = "kmKeyBoardButton";
            this.kmKeyBoardButton.Size = new System.Drawing.Size(41, 21);
            this.kmKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.kmKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmKeyBoardButton.StandardText = "Key";
            this.kmKeyBoardButton.TabIndex = 4;
            this.kmKeyBoardButton.UseBorderColor = true;
            this.kmKeyBoardButton.UseGradient = true;
            this.kmKeyBoardButton.Click += new System.EventHandler(this.kmKeyBoardButton_Click);
            // 
            // literKeyBoardButton
            // 
            this.literKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.literKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.literKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.literKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.literKeyBoardButton.GradientStart = 20;
            this.literKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.literKeyBoardButton.Location = new System.Drawing.Point(193, 140);
            this.literKeyBoardButton.Name = "literKeyBoardButton";
            this.literKeyBoardButton.Size = new System.Drawing.Size(41, 21);
            this.literKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.literKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.literKeyBoardButton.StandardText = "Key";
            this.literKeyBoardButton.TabIndex = 6;
            this.literKeyBoardButton.UseBorderColor = true;
            this.literKeyBoardButton.UseGradient = true;
            this.literKeyBoardButton.Click += new System.EventHandler(this.literKeyBoardButton_Click);
            // 
            // priceKeyBoardButton
            // 
            this.priceKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.priceKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.priceKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.priceKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.priceKeyBoardButton.GradientStart = 20;
            this.priceKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.priceKeyBoardButton.Location = new System.Drawing.Point(193, 166);
            this.priceKeyBoardButton.Name = "priceKeyBoardButton";
            this.priceKeyBoardButton.Size = new System.Drawing.Size(41, 21);
            this.priceKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.priceKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.priceKeyBoardButton.StandardText = "Key";
            this.priceKeyBoardButton.TabIndex = 8;
            this.priceKeyBoardButton.UseBorderColor = true;
            this.priceKeyBoardButton.UseGradient = true;
            this.priceKeyBoardButton.Click += new System.EventHandler(this.priceKeyBoardButton_Click);
            // 
            // amountKeyBoardButton
            // 
            this.amountKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.amountKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.amountKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.amountKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.amountKeyBoardButton.GradientStart = 20;
            this.amountKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.amountKeyBoardButton.Location = new System.Drawing.Point(193, 192);
            this.amountKeyBoardButton.Name = "amountKeyBoardButton";
            this.amountKeyBoardButton.Size = new System.Drawing.Size(41, 21);
            this.amountKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.amountKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.amountKeyBoardButton.StandardText = "Key";
            this.amountKeyBoardButton.TabIndex = 10;
            this.amountKeyBoardButton.UseBorderColor = true;
            this.amountKeyBoardButton.UseGradient = true;
            this.amountKeyBoardButton.Click += new System.EventHandler(this.amountKeyBoardButton_Click);
            // 
            // Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.amountKeyBoardButton);
            this.Controls.Add(this.priceKeyBoardButton);
            this.Controls.Add(this.literKeyBoardButton);
            this.Controls.Add(this.kmKeyBoardButton);
            this.Controls.Add(this.amountNumericBox);
            this.Controls.Add(this.amountLabel);
            this.Controls.Add(this.priceNumericBox);
            this.Controls.Add(this.priceLabel);
            this.Controls.Add(this.literNumericBox);
            this.Controls.Add(this.literLabel);
            this.Controls.Add(this.kmNumericBox);
            this.Controls.Add(this.kmLabel);
            this.Controls.Add(this.dateTimePickerControl);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.supplierComboBox);
            this.Controls.Add(this.supplierLabel);
            this.Name = "Detail";
            this.Controls.SetChildIndex(this.supplierLabel, 0);
            this.Controls.SetChildIndex(this.supplierComboBox, 0);
            this.Controls.SetChildIndex(this.dateLabel, 0);
            this.Controls.SetChildIndex(this.dateTimePickerControl, 0);
            this.Controls.SetChildIndex(this.kmLabel, 0);
            this.Controls.SetChildIndex(this.kmNumericBox, 0);
            this.Controls.SetChildIndex(this.literLabel, 0);
            this.Controls.SetChildIndex(this.literNumericBox, 0);
            this.Controls.SetChildIndex(this.priceLabel, 0);
            this.Controls.SetChildIndex(this.priceNumericBox, 0);
            this.Controls.SetChildIndex(this.amountLabel, 0);
            this.Controls.SetChildIndex(this.amountNumericBox, 0);
            this.Controls.SetChildIndex(this.kmKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.literKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.priceKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.amountKeyBoardButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
