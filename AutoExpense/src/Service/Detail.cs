/*
 * Edits one service record in a form and keeps the current auto's km in step with it. The
 * constructor styles and translates the controls, fills the supplier list and assigns the row,
 * whose setter copies its values onto the controls. Save checks that a supplier is chosen, copies
 * the controls plus the session's auto and driver ids into the row, saves the Service table, then
 * writes the row's km onto the current auto. The next-page button opens a DetailExt whose
 * description and done flag come back through NextPageAskRefresh; the consumable and spare part
 * buttons save first, then open a MenuChild whose refreshes update the amount label. Child screens
 * open and close through the CastOpen and CastClose delegates, and km and labor hand can also be
 * typed on the shared keyboard in Session.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TControl;
using DalvoTra.Tables;
using static DalvoTra.Tables.Supplier;
using static DalvoTra.Tables.Service;
using ElveVio;

using AutoExpense.Helper;

namespace AutoExpense.Service
{
    public class Detail : DefaultForm, InterfaceForm
    {
        #region Private Attributes

        /// <summary>
        /// The row being edited; the same instance is handed to child menus and written back by
        /// Save, so their changes and this form's land on one object.
        /// </summary>
        private DalvoTra.Tables.Service.ServiceRow serviceRow;

        public eOrientation Orientation;

        /// <summary>
        /// Becomes true once Save has written the row; RightMenu and the child-menu buttons read it
        /// to decide whether to go on.
        /// </summary>
        private bool saveOK;

        #endregion

        #region Constructor

        public Detail(DalvoTra.Tables.Service.ServiceRow serviceRow)
        {
            InitializeComponent();
            
            // The data layer is touched only at runtime, so the designer can build the form
            // without a database.
            if (AutoExpense.Helper.Shortcut.Data.IsRuntime)
            {
                BackColor = AutoExpense.Helper.Shortcut.Media.ColorListBack;
                PerformDesign();
                
                // A new row gets a title of the translated words for Detail and Service; an
                // existing row shows its id, e.g. the translated Detail, a colon, then 42.
                if (serviceRow.RowState == RowItem.eRowState.New)
                    Text = string.Format("{0} {1}", AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"),
                        AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Service"));
                else
                    Text = string.Format("{0}: {1}", AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), serviceRow.IDService);
                PerformTranslation();
                // This order matters: SetAndLinkData fills the supplier list and defaults the date
                // to now, then the ServiceRow setter selects the row's supplier in that list and
                // overwrites the date with the row's own.
                SetAndLinkData();
                ServiceRow = serviceRow;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Method call by the child at the opening
        /// </summary>
        public dvGeneralEvent CastOpen
        {
            get { return base.CastOpen; }
            set
            {
                // Assigning replaces the handler on the combo box and date picker, so each keeps
                // only the latest delegate.
                base.CastOpen = value;
                supplierComboBox.CastOpen = value;
                dateTimePickerControl.CastOpen = value;
            }
        }

        /// <summary>
        /// Method call by the child at the closing
        /// </summary>
        public dvGeneralEvent CastClose
        {
            get { return base.CastClose; }
            set
            {
                // Unlike CastOpen, the handler is appended to the children's delegates, so each
                // assignment adds one more subscriber there.
                base.CastClose = value;
                supplierComboBox.CastClose += value;
                dateTimePickerControl.CastClose += value;
            }
        }

        /// <summary>
        /// The service to edit
        /// </summary>
        public DalvoTra.Tables.Service.ServiceRow ServiceRow
        {
            get { return serviceRow; }
            set
            {
                // The field is stored before the null check, so assigning null clears the row but
                // leaves the controls showing the previous values.
                serviceRow = value;

                if (value == null)
                    return;

                // Children are loaded before any field is read, ahead of the Amount shown below.
                serviceRow.LoadChilds();

                dateTimePickerControl.DateTime = value.Date;
                kmNumericBox.Value = value.KM;
                laborHandNumericBox.Value = value.laborHand;
                amountDisplayValueLabel.Text = value.Amount.ToString();
                // Selection works only if ComboItems was filled first, which the constructor does
                // in SetAndLinkData.
                supplierComboBox.SetItemByValue(value.IDSupplier);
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
            // Only a new row (idService 0) under the Trial licence is limited; any other row
            // passes.
            if (AutoExpense.Helper.Shortcut.Data.Licence == "Trial" && this.ServiceRow.idService == 0)
            {
                int count = AutoExpense.Helper.Shortcut.Data.Database.Tables.Service.RowCount();
                // With three or more stored services the new one is refused, e.g. 3 rows gives
                // false while 2 lets the fourth through.
                if (count >= 3)
                {
                    // The refused row is dropped, so a later Save does not insert it.
                    AutoExpense.Helper.Shortcut.Data.Database.Tables.Service.Rows.Remove(this.ServiceRow);
                    AutoExpense.Helper.Session.Limit(this, "Service");
                    return false;
                }
            }
            return true;   
        }

        /// <summary>
        /// Performs design of the control. Attributes images on boutons
        /// </summary>
        private void PerformDesign()
        {
            supplierComboBox.Image =  AutoExpense.Helper.Shortcut.Media.Image("Down");
            // Both pickers share the one image loaded for the combo box.
            dateTimePickerControl.Image = supplierComboBox.Image;
            Invalidate();
        }

        /// <summary>
        /// Sets the value and linked data on the control
        /// </summary>
        private void SetAndLinkData()
        {
            if (Helper.Shortcut.Data.IsRuntime)
            {
                dateTimePickerControl.DateTime = System.DateTime.Now;
                // Only suppliers of type Service can be chosen as the garage.
                supplierComboBox.ComboItems = Helper.Shortcut.Data.Database.Tables.Supplier.AsComboItems(SupplierRow.eTypeSupplier.Service);
                // The box value types match the casts in Save, long for km and decimal for labor
                // hand.
                kmNumericBox.typeValue = typeof(long);
                laborHandNumericBox.typeValue = typeof(decimal);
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

            bool result = true;
            // Earlier marks are cleared first, so a form that is now valid shows no error.
            TControl.ErrorProvider.ClearErrors();

            // Control Code
            if (supplierComboBox.SelectedItem == null)
            {
                result = false;
                TControl.ErrorProvider.SetError(supplierComboBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }

            return result;
        }
        #endregion

        #region Handlers

        #region Private Handler

        #region Saving
        /// <summary>
        /// Saves a row
        /// </summary>
        private void Save()
        {
            // A failed check returns before the row or saveOK is touched.
            if (Validation() == false)
                return;

            serviceRow.Date = dateTimePickerControl.DateTime;
            // Auto and driver ids come from the session's current auto and driver, not from values
            // already in the row.
            serviceRow.IDAuto = Helper.Shortcut.Data.Auto.IDAuto;
            serviceRow.IDDriver = Helper.Shortcut.Data.Driver.IDDriver;
            serviceRow.IDSupplier = (long)supplierComboBox.SelectedItem.Value;
            serviceRow.KM = (long)kmNumericBox.Value;
            serviceRow.LaborHand = (decimal)laborHandNumericBox.Value;
            // The whole Service table is saved, not just this row.
            Helper.Shortcut.Data.Database.Tables.Service.Save();

            // Fix KM
            Helper.Shortcut.Data.Auto.KM = serviceRow.km;
            Helper.Shortcut.Data.Auto.LastRefresh = System.DateTime.Now;
            Helper.Shortcut.Data.Database.Tables.Auto.Update(Helper.Shortcut.Data.Auto);

            saveOK = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Called by child to refresh values
        /// </summary>
        /// <param name="source"></param>
        private void AmountRefresh(object source)
        {
            // The amount is read again from the row, since child menus may have changed it; the
            // source argument is not used.
            amountDisplayValueLabel.Text = this.ServiceRow.Amount.ToString();
        }

        /// <summary>
        /// Called by child to refresh values
        /// </summary>
        /// <param name="source"></param>
        private void NextPageAskRefresh(object source)
        {
            Cursor.Current = Cursors.WaitCursor;
            DetailExt detailExt = (DetailExt)source;
            // The handlers attached in nextPageImageButton_Click are taken off, so a closed
            // DetailExt no longer calls back into this form.
            detailExt.CastRefresh -= NextPageAskRefresh;
            detailExt.consumableImageButton.Click -= consumableImageButton_Click;
            detailExt.sparePartImageButton.Click -= sparePartImageButton_Click;
            // Perform a save of description
            this.ServiceRow.Description = detailExt.descriptionTextBox.Text;
            // Description and done flag are only set on the row in memory; the table is written at
            // the next Save.
            this.ServiceRow.IsDone = detailExt.isDoneCheckBox.Checked;
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Control Handler

        public void LeftMenu()
        {
            Cursor.Current = Cursors.WaitCursor;
            // A new service left unsaved is dropped from the table's rows, so a later Save does
            // not insert it.
            if (serviceRow.RowState == RowItem.eRowState.New)
                Helper.Shortcut.Data.Database.Tables.Service.Rows.Remove(serviceRow);
            // Listeners of CastRefresh are told about the row only if any exist, whereas CastClose
            // is called without a check and must be set before LeftMenu runs.
            if (CastRefresh != null)
                CastRefresh(serviceRow);
            CastClose(this);
            Cursor.Current = Cursors.Default;
        }

        public void RightMenu()
        {
            // A refused Save leaves the form open with its input and the error mark.
            Save();
            // Only a successful save goes on to close the form through LeftMenu.
            if (saveOK == false)
                return;
            LeftMenu();
        }

        /// <summary>
        /// Performs translation of the control
        /// </summary>
        public void PerformTranslation()
        {
            // Outside runtime the designer's default label texts stay.
            if (!Helper.Shortcut.Data.IsRuntime)
                return;
            supplierLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Supplier");
            dateLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Date");
            kmLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("KM");
            amountLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Amount");
            laborHandLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("LaborHand");
            kmKeyBoardButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
            // The labor hand key button copies the km button's text, so one translation serves
            // both.
            this.laborHandKeyBoardButton.StandardText = this.kmKeyBoardButton.StandardText;
            nextPageImageButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("NextPage");
        }
                
        /// <summary>
        /// Handles a click on next page button
        /// </summary>
        private void nextPageImageButton_Click(object sender, EventArgs e)
        {
            // The extension page opens only when a supplier is chosen, the same check Save uses.
            if (Validation() == false)
                return;
            
            Cursor.Current = Cursors.WaitCursor;

            DetailExt detailExt = new DetailExt();
            // The child shows only a right menu item, labelled OK.
            detailExt.CustomMenu.Left = "";
            detailExt.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
            detailExt.CastRefresh += NextPageAskRefresh;
            // The child's open and close requests go to the same delegates as this form's, so it
            // is hosted the same way.
            detailExt.CastClose += CastClose;
            detailExt.CastOpen += CastOpen;
            // The extension page's consumable and spare part buttons run this form's handlers,
            // which save the row before opening a menu.
            detailExt.consumableImageButton.Click += consumableImageButton_Click;
            detailExt.sparePartImageButton.Click += sparePartImageButton_Click;
            
            // Shows description
            detailExt.isDoneCheckBox.Checked = this.ServiceRow.isDone;
            detailExt.descriptionTextBox.Text = serviceRow.description;
            
            CastOpen(detailExt);
            Cursor.Current = Cursors.Default;
        }
                
        /// <summary>
        /// Handles a click on consumable button
        /// </summary>
        private void consumableImageButton_Click(object sender, EventArgs e)
        {
            // The menu opens only after the row has been saved; a missing supplier stops here with
            // the error mark set.
            Save();
            if (saveOK == false)
                return;

            Cursor.Current = Cursors.WaitCursor;

            // Affichier menu enfant
            MenuChild menuExt = new MenuChild(eMenuChild.Consumable);
            // The menu works on the same row instance this form edits.
            menuExt.ServiceRow = serviceRow;
            menuExt.CastClose += CastClose;
            menuExt.CastOpen += CastOpen;
            // Refreshes from the menu redraw the amount label from the row.
            menuExt.CastRefresh += AmountRefresh;
            menuExt.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            // Only the left menu item, Exit, is offered.
            menuExt.CustomMenu.Right = "";

            CastOpen(menuExt);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles a click on spare part button
        /// </summary>
        private void sparePartImageButton_Click(object sender, EventArgs e)
        {
            // Same flow as the consumable button; only the eMenuChild value differs.
            Save();
            if (saveOK == false)
                return;

            Cursor.Current = Cursors.WaitCursor;

            // Affichier menu enfant
            MenuChild menuExt = new MenuChild(eMenuChild.SparePart);
            menuExt.ServiceRow = serviceRow;
            menuExt.CastClose += CastClose;
            menuExt.CastOpen += CastOpen;
            menuExt.CastRefresh += AmountRefresh;
            menuExt.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
            menuExt.CustomMenu.Right = "";

            CastOpen(menuExt);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows keyboard
        /// </summary>
        private void kmKeyBoardButton_Click(object sender, EventArgs e)
        {
            // The shared keyboard opens titled with the km label and prefilled with the box's
            // current text.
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
        /// <param name="source"></param>
        private void KMResponseCasted(object source)
        {
            // A response that long.Parse rejects, e.g. "12a", throws and returns early; the
            // keyboard stays shown and the handler stays attached, so the user can type again.
            long result = 0;
            try 
            {
                result = long.Parse(source.ToString());
            }   
            catch
            {
                return;
            }
            
            // For "12500" the box shows 12500; the row's KM is only set when Save runs.
            kmNumericBox.Value = result;

            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= KMResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Hide();
        }

        /// <summary>
        /// Shows keyboard
        /// </summary>
        private void laborHandKeyBoardButton_Click(object sender, EventArgs e)
        {
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = laborHandLabel.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = laborHandNumericBox.Text;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= LaborHandResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += LaborHandResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Show();
        }

        /// <summary>
        /// Called by the response of keyboard
        /// </summary>
        /// <param name="source"></param>
        private void LaborHandResponseCasted(object source)
        {
            try
            {
                // Unlike km, labor hand is written straight into the row, so the amount can be
                // refreshed at once; decimal.Parse reads the text using the current culture.
                this.ServiceRow.LaborHand = decimal.Parse(source.ToString());
            }
            catch
            {
                return;
            }

            // The box is set from the row, so it shows the value as parsed.
            laborHandNumericBox.Value = this.ServiceRow.LaborHand;

            AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= LaborHandResponseCasted;
            AutoExpense.Helper.Session.KeyBoard.Hide();

            // Amount is refreshed after the row change; null is passed because the source is not
            // read.
            AmountRefresh(null);
        }
        #endregion

        #endregion

        #endregion

        #region Control Custom Code
        #endregion

        #region Control Designer Code

        /// <summary>
        /// Components are disposed only on an explicit dispose, before the base class releases its
        /// own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Holds designer components so Dispose can release them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private TControl.ComboBox supplierComboBox;
        private TControl.Label supplierLabel;
        private TControl.Label kmLabel;
        private TControl.NumericBox kmNumericBox;
        private TControl.Label amountLabel;
        private TControl.Label dateLabel;
        private TControl.DateTimePickerControl dateTimePickerControl;
        private TControl.Label laborHandLabel;
        private TControl.NumericBox laborHandNumericBox;
        private TControl.Label amountDisplayValueLabel;
        private DrameNex.Button kmKeyBoardButton;
        private DrameNex.Button laborHandKeyBoardButton;
        private DrameNex.Button nextPageImageButton;

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout of the labels, input boxes and buttons; each SetChildIndex to 0 moves a
		/// control to the front, so the last one, the next-page button, ends on top.
		/// </summary>
		private void InitializeComponent() {
            this.supplierComboBox = new TControl.ComboBox();
            this.supplierLabel = new TControl.Label();
            this.kmLabel = new TControl.Label();
            this.kmNumericBox = new TControl.NumericBox();
            this.amountLabel = new TControl.Label();
            this.dateLabel = new TControl.Label();
            this.dateTimePickerControl = new TControl.DateTimePickerControl();
            this.laborHandLabel = new TControl.Label();
            this.laborHandNumericBox = new TControl.NumericBox();
            this.amountDisplayValueLabel = new TControl.Label();
            this.kmKeyBoardButton = new DrameNex.Button();
            this.laborHandKeyBoardButton = new DrameNex.Button();
            this.nextPageImageButton = new DrameNex.Button();
            this.SuspendLayout();
            // 
            // supplierComboBox
            // 
            this.supplierComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.supplierComboBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.supplierComboBox.Location = new System.Drawing.Point(8, 65);
            this.supplierComboBox.Name = "supplierComboBox";
            this.supplierComboBox.ShowValue = true;
            this.supplierComboBox.Size = new System.Drawing.Size(224, 20);
            this.supplierComboBox.TabIndex = 4;
            // 
            // supplierLabel
            // 
            this.supplierLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.supplierLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.supplierLabel.ForeColor = System.Drawing.Color.White;
            this.supplierLabel.Location = new System.Drawing.Point(8, 48);
            this.supplierLabel.Name = "supplierLabel";
            this.supplierLabel.Size = new System.Drawing.Size(224, 17);
            this.supplierLabel.Text = "Supplier";
            // 
            // kmLabel
            // 
            this.kmLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.kmLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kmLabel.ForeColor = System.Drawing.Color.White;
            this.kmLabel.Location = new System.Drawing.Point(5, 126);
            this.kmLabel.Name = "kmLabel";
            this.kmLabel.Size = new System.Drawing.Size(105, 21);
            this.kmLabel.Text = "KM";
            // 
            // kmNumericBox
            // 
            this.kmNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kmNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kmNumericBox.Location = new System.Drawing.Point(113, 126);
            this.kmNumericBox.Name = "kmNumericBox";
            this.kmNumericBox.Size = new System.Drawing.Size(79, 21);
            this.kmNumericBox.TabIndex = 10;
            // 
            // amountLabel
            // 
            this.amountLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.amountLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amountLabel.ForeColor = System.Drawing.Color.White;
            this.amountLabel.Location = new System.Drawing.Point(5, 170);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new System.Drawing.Size(105, 21);
            this.amountLabel.Text = "Amount";
            // 
            // dateLabel
            // 
            this.dateLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateLabel.ForeColor = System.Drawing.Color.White;
            this.dateLabel.Location = new System.Drawing.Point(8, 83);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(224, 17);
            this.dateLabel.Text = "Date";
            // 
            // dateTimePickerControl
            // 
            this.dateTimePickerControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerControl.DateTime = new System.DateTime(2010, 6, 23, 10, 32, 50, 646);
            this.dateTimePickerControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickerControl.Location = new System.Drawing.Point(8, 100);
            this.dateTimePickerControl.Name = "dateTimePickerControl";
            this.dateTimePickerControl.Size = new System.Drawing.Size(224, 20);
            this.dateTimePickerControl.TabIndex = 22;
            // 
            // laborHandLabel
            // 
            this.laborHandLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.laborHandLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laborHandLabel.ForeColor = System.Drawing.Color.White;
            this.laborHandLabel.Location = new System.Drawing.Point(5, 148);
            this.laborHandLabel.Name = "laborHandLabel";
            this.laborHandLabel.Size = new System.Drawing.Size(105, 21);
            this.laborHandLabel.Text = "Labor hand";
            // 
            // laborHandNumericBox
            // 
            this.laborHandNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.laborHandNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laborHandNumericBox.Location = new System.Drawing.Point(113, 149);
            this.laborHandNumericBox.Name = "laborHandNumericBox";
            this.laborHandNumericBox.Size = new System.Drawing.Size(79, 21);
            this.laborHandNumericBox.TabIndex = 44;
            // 
            // amountDisplayValueLabel
            // 
            this.amountDisplayValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.amountDisplayValueLabel.BackColor = System.Drawing.Color.White;
            this.amountDisplayValueLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amountDisplayValueLabel.ForeColor = System.Drawing.Color.Black;
            this.amountDisplayValueLabel.Location = new System.Drawing.Point(113, 172);
            this.amountDisplayValueLabel.Name = "amountDisplayValueLabel";
            this.amountDisplayValueLabel.Size = new System.Drawing.Size(79, 21);
            // 
            // kmKeyBoardButton
            // 
            this.kmKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kmKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.kmKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kmKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.kmKeyBoardButton.GradientStart = 20;
            this.kmKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.kmKeyBoardButton.Location = new System.Drawing.Point(193, 126);
            this.kmKeyBoardButton.Name = "kmKeyBoardButton";
            this.kmKeyBoardButton.Size = new System.Drawing.Size(41, 21);
            this.kmKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.kmKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kmKeyBoardButton.StandardText = "Key";
            this.kmKeyBoardButton.TabIndex = 49;
            this.kmKeyBoardButton.UseBorderColor = true;
            this.kmKeyBoardButton.UseGradient = true;
            this.kmKeyBoardButton.Click += new System.EventHandler(this.kmKeyBoardButton_Click);
            // 
            // laborHandKeyBoardButton
            // 
            this.laborHandKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.laborHandKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.laborHandKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laborHandKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.laborHandKeyBoardButton.GradientStart = 20;
            this.laborHandKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.laborHandKeyBoardButton.Location = new System.Drawing.Point(193, 148);
            this.laborHandKeyBoardButton.Name = "laborHandKeyBoardButton";
            this.laborHandKeyBoardButton.Size = new System.Drawing.Size(41, 21);
            this.laborHandKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.laborHandKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laborHandKeyBoardButton.StandardText = "Key";
            this.laborHandKeyBoardButton.TabIndex = 50;
            this.laborHandKeyBoardButton.UseBorderColor = true;
            this.laborHandKeyBoardButton.UseGradient = true;
            this.laborHandKeyBoardButton.Click += new System.EventHandler(this.laborHandKeyBoardButton_Click);
            // 
            // nextPageImageButton
            // 
            this.nextPageImageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nextPageImageButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextPageImageButton.Location = new System.Drawing.Point(8, 197);
            this.nextPageImageButton.Name = "nextPageImageButton";
            this.nextPageImageButton.Size = new System.Drawing.Size(224, 24);
            this.nextPageImageButton.StandardColor = System.Drawing.Color.Black;
            this.nextPageImageButton.TabIndex = 72;
            this.nextPageImageButton.Text = "Next page";
            this.nextPageImageButton.Click += new System.EventHandler(this.nextPageImageButton_Click);
            // 
            // Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.nextPageImageButton);
            this.Controls.Add(this.laborHandKeyBoardButton);
            this.Controls.Add(this.kmKeyBoardButton);
            this.Controls.Add(this.amountDisplayValueLabel);
            this.Controls.Add(this.laborHandLabel);
            this.Controls.Add(this.laborHandNumericBox);
            this.Controls.Add(this.dateTimePickerControl);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.amountLabel);
            this.Controls.Add(this.kmLabel);
            this.Controls.Add(this.kmNumericBox);
            this.Controls.Add(this.supplierComboBox);
            this.Controls.Add(this.supplierLabel);
            this.Name = "Detail";
            this.Controls.SetChildIndex(this.supplierLabel, 0);
            this.Controls.SetChildIndex(this.supplierComboBox, 0);
            this.Controls.SetChildIndex(this.kmNumericBox, 0);
            this.Controls.SetChildIndex(this.kmLabel, 0);
            this.Controls.SetChildIndex(this.amountLabel, 0);
            this.Controls.SetChildIndex(this.dateLabel, 0);
            this.Controls.SetChildIndex(this.dateTimePickerControl, 0);
            this.Controls.SetChildIndex(this.laborHandNumericBox, 0);
            this.Controls.SetChildIndex(this.laborHandLabel, 0);
            this.Controls.SetChildIndex(this.amountDisplayValueLabel, 0);
            this.Controls.SetChildIndex(this.kmKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.laborHandKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.nextPageImageButton, 0);
            this.ResumeLayout(false);

        }

		#endregion

        #endregion
    }
}
