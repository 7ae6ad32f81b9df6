/*
 * Edits one consumable line of a service: a combo box picks the consumable and a numeric box holds
 * the amount, with a button that opens the session's shared keyboard in numpad mode for the
 * amount. The constructor fills the combo box and sets the numeric type before loading the row, so
 * the row's values can be shown. RightMenu checks both fields, writes them into the row, saves the
 * service consumable table, raises CastRefresh and closes through LeftMenu, which also drops a row
 * still in the New state.
 */
using System;
using System.Drawing;
using TControl;
using ElveVio;
using AnchorStyles = System.Windows.Forms.AnchorStyles;
using AutoScaleMode = System.Windows.Forms.AutoScaleMode;

namespace AutoExpense.Service
{
    public class DetailConsumable : DefaultForm, InterfaceForm
    {
        #region Member
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Row being edited; LeftMenu and RightMenu read its RowState and write its fields, so they
        /// expect it to be set.
        /// </summary>
        private DalvoTra.Tables.ServiceConsumable.ServiceConsumableRow serviceConsumableRow;
        #endregion

        #region Control
        private ComboBox consumableComboBox;
        private Label amountLabel;
        private NumericBox amountNumericBox;
        private Label consumableLabel;
        private DrameNex.Button amountKeyBoardButton;
        #endregion

        #region Component

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // Initialize Object
            this.consumableComboBox = new TControl.ComboBox();

            this.amountLabel = new TControl.Label();
            this.amountNumericBox = new TControl.NumericBox();
            this.consumableLabel = new TControl.Label();

            this.amountKeyBoardButton = new DrameNex.Button();

            // Supend Layout
            this.SuspendLayout();

            // consumableComboBox
            this.consumableComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            this.consumableComboBox.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.consumableComboBox.Location = new Point(3, 108);
            this.consumableComboBox.Name = "consumableComboBox";
            this.consumableComboBox.ShowValue = false;
            this.consumableComboBox.Size = new Size(234, 24);
            this.consumableComboBox.TabIndex = 1;

            // amountLabel
            this.amountLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            this.amountLabel.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.amountLabel.ForeColor = Color.White;
            this.amountLabel.Location = new Point(3, 138);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new Size(234, 17);
            this.amountLabel.Text = "Amount";

            // amountNumericBox
            this.amountNumericBox.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.amountNumericBox.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.amountNumericBox.Location = new Point(3, 155);
            this.amountNumericBox.Name = "amountNumericBox";
            this.amountNumericBox.Size = new Size(104, 23);
            this.amountNumericBox.TabIndex = 18;

            // consumableLabel
            this.consumableLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            this.consumableLabel.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.consumableLabel.ForeColor = Color.White;
            this.consumableLabel.Location = new Point(3, 91);
            this.consumableLabel.Name = "consumableLabel";
            this.consumableLabel.Size = new Size(234, 17);
            this.consumableLabel.Text = "Consumable";

            //amountKeyBoardButton
            this.amountKeyBoardButton.BorderColor = Color.Silver;
            this.amountKeyBoardButton.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.amountKeyBoardButton.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.amountKeyBoardButton.GradientEndColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.amountKeyBoardButton.GradientStart = 20;
            this.amountKeyBoardButton.GradientStartColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.amountKeyBoardButton.Location = new Point(108, 155);
            this.amountKeyBoardButton.Name = "amountKeyBoardButton";
            this.amountKeyBoardButton.Size = new Size(41, 23);
            this.amountKeyBoardButton.StandardColor = Color.WhiteSmoke;
            this.amountKeyBoardButton.StandardFont = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.amountKeyBoardButton.StandardText = "Key";
            this.amountKeyBoardButton.TabIndex = 19;
            this.amountKeyBoardButton.UseBorderColor = true;
            this.amountKeyBoardButton.UseGradient = true;
            this.amountKeyBoardButton.Click += new System.EventHandler(this.amountKeyBoardButton_Click);

            // DetailConsumable
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.amountKeyBoardButton);
            this.Controls.Add(this.consumableLabel);
            this.Controls.Add(this.amountLabel);
            this.Controls.Add(this.amountNumericBox);
            this.Controls.Add(this.consumableComboBox);
            this.Name = "DetailConsumable";

            // Child Index
            this.Controls.SetChildIndex(this.consumableComboBox, 0);
            this.Controls.SetChildIndex(this.amountNumericBox, 0);
            this.Controls.SetChildIndex(this.amountLabel, 0);
            this.Controls.SetChildIndex(this.consumableLabel, 0);
            this.Controls.SetChildIndex(this.amountKeyBoardButton, 0);

            // Resume Layout
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        ///
        /// <summary>
        /// Constructor
        /// </summary>
        ///
        public DetailConsumable(DalvoTra.Tables.ServiceConsumable.ServiceConsumableRow serviceConsumableRow)
        {
            InitializeComponent();
            this.BackColor = Helper.Shortcut.Media.ColorListBack;
            // Runs in every mode, unlike the block below, giving the combo box its drop-down
            // image.
            this.PerformDesign();

            // Caption: a New row reads as the translated Detail and Consumable words; a stored row
            // shows Detail: followed by its IDService rather than its consumable.
            if (Helper.Shortcut.Data.IsRuntime)
            {
                // Caption
                if (serviceConsumableRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
                    this.Text = String.Format("{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Consumable"));
                else
                    this.Text = String.Format("{0}: {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), serviceConsumableRow.IDService);

                this.PerformTranslation();
                this.SetAndLinkData();
                // Assigned last because SetAndLinkData must already have loaded ComboItems for
                // SetItemByValue to match IDConsumable, and set the numeric box to decimal before
                // Amount goes into it.
                this.ServiceConsumableRow = serviceConsumableRow;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property CastOpen
        /// </summary>
        public ElveVio.dvGeneralEvent CastOpen
        {
            get { return base.CastOpen; }
            set
            {
                base.CastOpen = value;
                // The combo box receives the same open handler as the form.
                consumableComboBox.CastOpen = value;
            }
        }

        /// <summary>
        /// Property CastClose
        /// </summary>
        public ElveVio.dvGeneralEvent CastClose
        {
            get { return base.CastClose; }
            set
            {
                base.CastClose = value;
                // Unlike CastOpen, the value is added to the combo box's CastClose, so each
                // assignment adds one more subscriber there while the base value is replaced.
                this.consumableComboBox.CastClose += value;
            }
        }
        
        /// <summary>
        /// Property ServiceConsumableRow
        /// </summary>
        public DalvoTra.Tables.ServiceConsumable.ServiceConsumableRow ServiceConsumableRow
        {
            get { return this.serviceConsumableRow; }
            set
            {
                this.serviceConsumableRow = value;
                // A null row is stored but leaves the controls showing their previous values.
                if (value == null) return;
                this.amountNumericBox.Value = value.Amount;
                this.consumableComboBox.SetItemByValue(value.IDConsumable);
            }
        }
        #endregion

        #region Performer
        
        /// <summary>
        /// PerfromDesign
        /// </summary>
        private void PerformDesign()
        {
            this.consumableComboBox.Image = Helper.Shortcut.Media.Image("Down");
            this.Invalidate();
        }
        
        /// <summary>
        /// SetAndLink Data
        /// </summary>
        private void SetAndLinkData()
        {
            if (Helper.Shortcut.Data.IsRuntime)
            {
                this.consumableComboBox.ComboItems = Helper.Shortcut.Data.Database.Tables.Consumable.AsComboItems;
                // Makes the numeric box hold decimal values, which RightMenu relies on when it
                // casts Value to decimal.
                this.amountNumericBox.typeValue = typeof(decimal);
            }
        }
        
        /// <summary>
        /// Consumable Asked Refresh
        /// </summary>
        /// <param name="source"></param>
        private void ConsumableAskedRefresh(object source)
        {
        }

        /// <summary>
        /// Spar Part Asked Refresh
        /// </summary>
        /// <param name="source"></param>
        private void SparePartAskedRefresh(object source)
        {
        }
        #endregion

        #region Interface

        public void LeftMenu()
        {
            // Cursor
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // A new line left unsaved is dropped from the table's rows, so a later Save does not
            // insert it.
            if (this.serviceConsumableRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
                Helper.Shortcut.Data.Database.Tables.ServiceConsumable.Rows.Remove(this.serviceConsumableRow);

            // Close Detail
            this.CastClose(this);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        public void RightMenu()
        {
            // Focus
            this.Focus();

            // Set Focus On Value
            this.amountNumericBox.Focus();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Is Valid
            bool isValid = true;
            // Both checks run before returning, so every invalid field gets its own error mark in
            // one pass.
            TControl.ErrorProvider.ClearErrors();

            // Check Consumable
            if (this.consumableComboBox.SelectedItem == null)
            {
                isValid = false;
                TControl.ErrorProvider.SetError(this.consumableComboBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }
                       
            // Check Value
            if ((decimal)this.amountNumericBox.Value <= 0)
            {
                // Amounts of zero or below fail; for example 0 is rejected and 0.01 accepted.
                isValid = false;
                TControl.ErrorProvider.SetError(this.amountNumericBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }


            // Check Valid
            if (!isValid)
            {
                // Restores the cursor set to waiting above, since the form stays open for
                // correction.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

            // Write
            this.serviceConsumableRow.Amount = (decimal)this.amountNumericBox.Value;
            // The combo items' values must be boxed longs for this cast to succeed.
            this.serviceConsumableRow.IDConsumable = (long)this.consumableComboBox.SelectedItem.Value;

            // Save 
            Helper.Shortcut.Data.Database.Tables.ServiceConsumable.Save();

            // Refresh
            if (this.CastRefresh != null)
                this.CastRefresh(this.serviceConsumableRow);

            // Close Detail
            this.LeftMenu();
            // LeftMenu has already reset the cursor to Default; this sets it once more after
            // LeftMenu returns.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Replaces the design-time English label and button texts with translated ones; the
        /// constructor calls it only at runtime.
        /// </summary>
        public void PerformTranslation()
        {
            // Label
            this.consumableLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Consumable");
            this.amountLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Amount");
            this.amountKeyBoardButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
        }
        #endregion

        #region Event

        private void amountKeyBoardButton_Click(object sender, EventArgs e)
        {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.amountLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = this.amountNumericBox.Text;
            // The keyboard opens in its Numpad sub-profile, starting from the box's current text.
            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            // Detach-then-attach keeps one subscription on the shared keyboard across repeated
            // presses.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.AmountResponseCasted);
            Helper.Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(this.AmountResponseCasted);
            Helper.Session.KeyBoard.Show();
        }
        private void AmountResponseCasted(object source)
        {
            decimal value = 0;
            // Decimal.Parse follows the current culture, so with a dot separator "12.5" gives
            // 12.5; text it rejects returns early, leaving the keyboard shown and this handler
            // still attached.
            try { value = Decimal.Parse(source.ToString()); }
            catch { return; }
            this.amountNumericBox.Value = value;
            // Detached only after a successful parse, so later keyboard responses no longer reach
            // this box.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.AmountResponseCasted);
            Helper.Session.KeyBoard.Hide();
        }
        #endregion

    }
}
