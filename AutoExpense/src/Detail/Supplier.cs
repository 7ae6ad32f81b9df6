/*
 * Edits one supplier row: its description and whether it supplies fuel or service. At runtime the
 * constructor loads the row into the controls and translates the captions. RightMenu checks that
 * the description is not empty, writes the text and the chosen type back into the row, saves the
 * supplier table, raises CastRefresh and closes through LeftMenu. LeftMenu removes the row from
 * the table while it is still new. The Key button passes the description to the shared on-screen
 * keyboard and puts its answer back into the text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using DrameNex;

namespace AutoExpense.Detail
{
	public class Supplier : DefaultForm, InterfaceForm
	{
		private global::TControl.TextBox descriptionTextBox;

		private global::TControl.Label descriptionLabel;

		private global::TControl.RadioButton fuelRadioButton;

		private global::TControl.RadioButton serviceRadioButton;

		private global::DrameNex.Button descriptionKeyBoardButton;

		/// <summary>
		/// Row being edited. LeftMenu, RightMenu and PerformTranslation all read it, so the
		/// constructor must set it before any of them runs.
		/// </summary>
		private global::DalvoTra.Tables.Supplier.SupplierRow supplierRow;

		private IContainer components;

		public global::DalvoTra.Tables.Supplier.SupplierRow SupplierRow
		{
			get
			{
				return supplierRow;
			}
			set
			{
				supplierRow = value;
				descriptionTextBox.Text = value.Description;
				// Only the Service case is handled here. A fuel row relies on the Fuel button,
				// which InitializeComponent checks by default.
				if (value.TypeSupplier == global::DalvoTra.Tables.Supplier.SupplierRow.eTypeSupplier.Service)
				{
					serviceRadioButton.Checked = true;
				}
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			descriptionTextBox = new global::TControl.TextBox();
			descriptionLabel = new global::TControl.Label();
			fuelRadioButton = new global::TControl.RadioButton();
			serviceRadioButton = new global::TControl.RadioButton();
			descriptionKeyBoardButton = new global::DrameNex.Button();
			SuspendLayout();
			descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			descriptionTextBox.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular);
			descriptionTextBox.Location = new System.Drawing.Point(3, 87);
			descriptionTextBox.Name = "descriptionTextBox";
			descriptionTextBox.Size = new System.Drawing.Size(234, 26);
			descriptionTextBox.TabIndex = 0;
			descriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			descriptionLabel.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
			descriptionLabel.ForeColor = System.Drawing.Color.White;
			descriptionLabel.Location = new System.Drawing.Point(3, 65);
			descriptionLabel.Name = "descriptionLabel";
			descriptionLabel.Size = new System.Drawing.Size(234, 19);
			descriptionLabel.Text = "Description";
			fuelRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			fuelRadioButton.Checked = true;
			fuelRadioButton.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
			fuelRadioButton.ForeColor = System.Drawing.Color.White;
			fuelRadioButton.Location = new System.Drawing.Point(19, 119);
			fuelRadioButton.Name = "fuelRadioButton";
			fuelRadioButton.Size = new System.Drawing.Size(163, 23);
			fuelRadioButton.TabIndex = 1;
			fuelRadioButton.Text = "Fuel";
			serviceRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			serviceRadioButton.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
			serviceRadioButton.ForeColor = System.Drawing.Color.White;
			serviceRadioButton.Location = new System.Drawing.Point(19, 148);
			serviceRadioButton.Name = "serviceRadioButton";
			serviceRadioButton.Size = new System.Drawing.Size(163, 23);
			serviceRadioButton.TabIndex = 3;
			serviceRadioButton.TabStop = false;
			serviceRadioButton.Text = "Service";
			descriptionKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			descriptionKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			descriptionKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
			descriptionKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(224, 224, 224);
			descriptionKeyBoardButton.GradientStart = 20;
			descriptionKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(64, 64, 64);
			descriptionKeyBoardButton.Location = new System.Drawing.Point(196, 118);
			descriptionKeyBoardButton.Name = "descriptionKeyBoardButton";
			descriptionKeyBoardButton.Size = new System.Drawing.Size(41, 24);
			descriptionKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			descriptionKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
			descriptionKeyBoardButton.StandardText = "Key";
			descriptionKeyBoardButton.TabIndex = 18;
			descriptionKeyBoardButton.UseBorderColor = true;
			descriptionKeyBoardButton.UseGradient = true;
			descriptionKeyBoardButton.Click += new System.EventHandler(KeyBoardButton_Click);
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			Controls.Add(descriptionKeyBoardButton);
			Controls.Add(serviceRadioButton);
			Controls.Add(fuelRadioButton);
			Controls.Add(descriptionLabel);
			Controls.Add(descriptionTextBox);
			Name = "Supplier";
			Controls.SetChildIndex(descriptionTextBox, 0);
			Controls.SetChildIndex(descriptionLabel, 0);
			Controls.SetChildIndex(fuelRadioButton, 0);
			Controls.SetChildIndex(serviceRadioButton, 0);
			Controls.SetChildIndex(descriptionKeyBoardButton, 0);
			ResumeLayout(false);
		}

		public Supplier(global::DalvoTra.Tables.Supplier.SupplierRow supplierRow)
		{
			InitializeComponent();
			// The designer has no runtime data, so the form neither binds a row nor translates
			// there.
			if (Helper.Shortcut.Data.IsRuntime)
			{
				SupplierRow = supplierRow;
				PerformTranslation();
			}
		}

		public void LeftMenu()
		{
			// A new supplier left unsaved is dropped from the table's rows, so a later Save does
			// not insert it.
			if (supplierRow.RowState == global::DalvoTra.Tables.RowItem.eRowState.New)
				global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Supplier.Rows.Remove(supplierRow);
			base.CastClose(this);
		}

		public void RightMenu()
		{
			// Old error markers are removed first, so only the result of this check is shown.
			TControl.ErrorProvider.ClearErrors();
			if (string.IsNullOrEmpty(descriptionTextBox.Text))
			{
				TControl.ErrorProvider.SetError(descriptionTextBox, global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
				descriptionTextBox.Focus();
				return;
			}
			// The wait cursor is set only after the description check passes. It goes back to the
			// default once the form has closed.
			Cursor.Current = Cursors.WaitCursor;
			SupplierRow.Description = descriptionTextBox.Text;
			// Any state other than a checked Fuel button is stored as Service.
			SupplierRow.TypeSupplier = ((!fuelRadioButton.Checked) ? global::DalvoTra.Tables.Supplier.SupplierRow.eTypeSupplier.Service : global::DalvoTra.Tables.Supplier.SupplierRow.eTypeSupplier.Fuel);
			global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Supplier.Save();
			base.CastRefresh(supplierRow);
			LeftMenu();
			Cursor.Current = Cursors.Default;
		}

		public void PerformTranslation()
		{
			if (!Helper.Shortcut.Data.IsRuntime)
			{
				return;
			}
			// A new row has no description to show yet, so the caption joins the translated words
			// for detail and supplier. A stored row shows its own description.
			if (supplierRow.RowState == global::DalvoTra.Tables.RowItem.eRowState.New)
			{
				Text = string.Format("{0} {1}", global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Supplier"));
			}
			else
			{
				Text = string.Format("{0}: {1}", global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), supplierRow.Description);
			}
			descriptionLabel.Text = global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Supplier");
			descriptionKeyBoardButton.StandardText = global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
			fuelRadioButton.Text = global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Fuel");
			serviceRadioButton.Text = global::AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Service");
		}

		private void KeyBoardButton_Click(object sender, EventArgs e)
		{
			Helper.Session.KeyBoard.myKeyboard.DisplayTitle = descriptionLabel.Text;
			Helper.Session.KeyBoard.myKeyboard.Value = descriptionTextBox.Text;
			Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			// The handler is removed before it is added, so pressing the button several times
			// keeps one subscription.
			Helper.Session.KeyBoard.myKeyboard.CastResponse -= new global::DrameNex.dvGeneralEvent(ResponseCasted);
			Helper.Session.KeyBoard.myKeyboard.CastResponse += new global::DrameNex.dvGeneralEvent(ResponseCasted);
			Helper.Session.KeyBoard.Show();
		}

		private void ResponseCasted(object source)
		{
			descriptionTextBox.Text = source.ToString();
			// The handler is detached once an answer arrives, so a later keyboard response for
			// another field cannot overwrite this text box.
			Helper.Session.KeyBoard.myKeyboard.CastResponse -= new global::DrameNex.dvGeneralEvent(ResponseCasted);
			Helper.Session.KeyBoard.Hide();
		}
	}
}
