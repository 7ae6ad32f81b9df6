/*
 * An edit form for one fine row. The constructor copies the row into a date picker, an amount box
 * and two text boxes, then sets the localized labels and title. RightMenu checks the input, writes
 * the fields back into the row with the Shortcut.Data.Auto and Shortcut.Data.Driver IDs, saves the
 * fine table, raises CastRefresh and closes through LeftMenu. Each Key button opens the shared
 * Session.KeyBoard and subscribes a handler that writes the keyboard text back into its field.
 * LicenceTrial can refuse a new fine under the "Trial" licence.
 */
using System;
using System.Windows.Forms;
using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;
using DalvoTra.Tables;
using System.Drawing;

namespace AutoExpense.Detail
{
	public class Fine: TControl.DefaultForm,TControl.InterfaceForm
	{
		#region private Declarations default

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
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
			this.dateTimePickerControl = new TControl.DateTimePickerControl();
			this.amountNumericBox = new TControl.NumericBox();
			this.amountLabel = new TControl.Label();
			this.reasonTextBox = new TControl.TextBox();
			this.reasonLabel = new TControl.Label();
			this.commentLabel = new TControl.Label();
			this.commentTextBox = new TControl.TextBox();
			this.amountKeyBoardButton = new DrameNex.Button();
			this.reasonKeyBoardButton = new DrameNex.Button();
			this.commentKeyBoardButton = new DrameNex.Button();
			this.SuspendLayout();
			// 
			// dateTimePickerControl
			// 
			this.dateTimePickerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dateTimePickerControl.DateTime = new System.DateTime(2010, 6, 28, 23, 45, 32, 762);
			this.dateTimePickerControl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerControl.Image = null;
			this.dateTimePickerControl.Location = new System.Drawing.Point(2, 53);
			this.dateTimePickerControl.Name = "dateTimePickerControl";
			this.dateTimePickerControl.Size = new System.Drawing.Size(234, 26);
			this.dateTimePickerControl.TabIndex = 2;
			// 
			// amountNumericBox
			// 
			this.amountNumericBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.amountNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.amountNumericBox.Location = new System.Drawing.Point(2, 98);
			this.amountNumericBox.Name = "amountNumericBox";
			this.amountNumericBox.Size = new System.Drawing.Size(195, 25);
			this.amountNumericBox.TabIndex = 3;
			// 
			// amountLabel
			// 
			this.amountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.amountLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.amountLabel.Location = new System.Drawing.Point(2, 81);
			this.amountLabel.Name = "amountLabel";
			this.amountLabel.Size = new System.Drawing.Size(195, 17);
			this.amountLabel.Text = "label1";
			// 
			// reasonTextBox
			// 
			this.reasonTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.reasonTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.reasonTextBox.Location = new System.Drawing.Point(2, 141);
			this.reasonTextBox.Multiline = true;
			this.reasonTextBox.Name = "reasonTextBox";
			this.reasonTextBox.Size = new System.Drawing.Size(195, 32);
			this.reasonTextBox.TabIndex = 5;
			// 
			// reasonLabel
			// 
			this.reasonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.reasonLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.reasonLabel.Location = new System.Drawing.Point(2, 124);
			this.reasonLabel.Name = "reasonLabel";
			this.reasonLabel.Size = new System.Drawing.Size(195, 17);
			this.reasonLabel.Text = "label2";
			// 
			// commentLabel
			// 
			this.commentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.commentLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.commentLabel.Location = new System.Drawing.Point(2, 174);
			this.commentLabel.Name = "commentLabel";
			this.commentLabel.Size = new System.Drawing.Size(195, 17);
			this.commentLabel.Text = "label3";
			// 
			// commentTextBox
			// 
			this.commentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.commentTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.commentTextBox.Location = new System.Drawing.Point(2, 191);
			this.commentTextBox.Multiline = true;
			this.commentTextBox.Name = "commentTextBox";
			this.commentTextBox.Size = new System.Drawing.Size(195, 40);
			this.commentTextBox.TabIndex = 10;
			// 
			// amountKeyBoardButton
			// 
			this.amountKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.amountKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.amountKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.amountKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.amountKeyBoardButton.GradientStart = 20;
			this.amountKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.amountKeyBoardButton.Location = new System.Drawing.Point(198, 98);
			this.amountKeyBoardButton.Name = "amountKeyBoardButton";
			this.amountKeyBoardButton.Size = new System.Drawing.Size(41, 25);
			this.amountKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.amountKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.amountKeyBoardButton.StandardText = "Key";
			this.amountKeyBoardButton.TabIndex = 50;
			this.amountKeyBoardButton.UseBorderColor = true;
			this.amountKeyBoardButton.UseGradient = true;
			this.amountKeyBoardButton.Click += new System.EventHandler(amountKeyBoardButton_Click);
			// 
			// reasonKeyBoardButton
			// 
			this.reasonKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.reasonKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.reasonKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.reasonKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.reasonKeyBoardButton.GradientStart = 20;
			this.reasonKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.reasonKeyBoardButton.Location = new System.Drawing.Point(198, 141);
			this.reasonKeyBoardButton.Name = "reasonKeyBoardButton";
			this.reasonKeyBoardButton.Size = new System.Drawing.Size(41, 32);
			this.reasonKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.reasonKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.reasonKeyBoardButton.StandardText = "Key";
			this.reasonKeyBoardButton.TabIndex = 51;
			this.reasonKeyBoardButton.UseBorderColor = true;
			this.reasonKeyBoardButton.UseGradient = true;
			this.reasonKeyBoardButton.Click += new System.EventHandler(reasonKeyBoardButton_Click);
			// 
			// commentKeyBoardButton
			// 
			this.commentKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.commentKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.commentKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.commentKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.commentKeyBoardButton.GradientStart = 20;
			this.commentKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.commentKeyBoardButton.Location = new System.Drawing.Point(198, 191);
			this.commentKeyBoardButton.Name = "commentKeyBoardButton";
			this.commentKeyBoardButton.Size = new System.Drawing.Size(41, 40);
			this.commentKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.commentKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.commentKeyBoardButton.StandardText = "Key";
			this.commentKeyBoardButton.TabIndex = 52;
			this.commentKeyBoardButton.UseBorderColor = true;
			this.commentKeyBoardButton.UseGradient = true;
			this.commentKeyBoardButton.Click += new System.EventHandler(commentKeyBoardButton_Click);
			// 
			// Fine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.commentKeyBoardButton);
			this.Controls.Add(this.reasonKeyBoardButton);
			this.Controls.Add(this.amountKeyBoardButton);
			this.Controls.Add(this.commentTextBox);
			this.Controls.Add(this.commentLabel);
			this.Controls.Add(this.reasonLabel);
			this.Controls.Add(this.dateTimePickerControl);
			this.Controls.Add(this.amountNumericBox);
			this.Controls.Add(this.reasonTextBox);
			this.Controls.Add(this.amountLabel);
			this.Name = "Fine";
			this.Controls.SetChildIndex(this.amountLabel, 0);
			this.Controls.SetChildIndex(this.reasonTextBox, 0);
			this.Controls.SetChildIndex(this.amountNumericBox, 0);
			this.Controls.SetChildIndex(this.dateTimePickerControl, 0);
			this.Controls.SetChildIndex(this.reasonLabel, 0);
			this.Controls.SetChildIndex(this.commentLabel, 0);
			this.Controls.SetChildIndex(this.commentTextBox, 0);
			this.Controls.SetChildIndex(this.amountKeyBoardButton, 0);
			this.Controls.SetChildIndex(this.reasonKeyBoardButton, 0);
			this.Controls.SetChildIndex(this.commentKeyBoardButton, 0);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region Declarations Controls
		private TControl.DateTimePickerControl dateTimePickerControl;
		private TControl.NumericBox amountNumericBox;
		private TControl.Label amountLabel;
		private TControl.TextBox reasonTextBox;
		private TControl.Label reasonLabel;
		private TControl.Label commentLabel;
		private TControl.TextBox commentTextBox;
		private DrameNex.Button amountKeyBoardButton;
		private DrameNex.Button reasonKeyBoardButton;
		private DrameNex.Button commentKeyBoardButton;
		#endregion
		/// <summary>
		/// Stays null until the constructor runs at runtime. PerformTranslation, LeftMenu and
		/// RightMenu read it without a null check.
		/// </summary>
		DalvoTra.Tables.Fine.FineRow fineRow = null;
		public Fine(DalvoTra.Tables.Fine.FineRow fineRow)
		{
			InitializeComponent();
			// Outside runtime, fineRow stays null and the form keeps its designer defaults and
			// placeholder texts.
			if (Shortcut.Data.IsRuntime)
			{
				this.BackColor = Shortcut.Media.ColorListBack;
				// This is set before FineRow loads Amount. RightMenu and AmountResponseCasted
				// treat Value as decimal.
				amountNumericBox.typeValue = typeof(decimal);
				// This must run before PerformTranslation, which reads fineRow.RowState and
				// fineRow.Reason to build the title.
				FineRow = fineRow;
				PerformTranslation();
				PerformDesign();
			}
		}
		private void PerformDesign()
		{
			this.dateTimePickerControl.Image = Shortcut.Media.Image("Down");
		}
		#region Other Declarations
		/// <summary>
		/// The setter also hands the same delegate to the date picker. Because this hides the base
		/// property with new, an assignment through a base-typed reference reaches only the base.
		/// </summary>
		public new ElveVio.dvGeneralEvent CastClose
		{
			set
			{
				base.CastClose = value;
				dateTimePickerControl.CastClose = value;
			}
			get
			{
				return base.CastClose;
			}
		}
		/// <summary>
		/// As with CastClose, only an assignment through a Fine-typed reference also reaches the
		/// date picker.
		/// </summary>
		public new ElveVio.dvGeneralEvent CastOpen
		{
			set
			{
				base.CastOpen = value;
				dateTimePickerControl.CastOpen = value;
			}
			get
			{
				return base.CastOpen;
			}
		}
		/// <summary>
		/// The setter only fills the controls from the row; RightMenu writes them back. A null
		/// value throws when fineRow.Reason is read.
		/// </summary>
		public DalvoTra.Tables.Fine.FineRow FineRow
		{
			set
			{
				fineRow = value;
				reasonTextBox.Text = fineRow.Reason;
				commentTextBox.Text = fineRow.Comment;
				amountNumericBox.Value = fineRow.Amount;
				dateTimePickerControl.DateTime = fineRow.Date;
			}
			get
			{
				return fineRow;
			}
		}
		#region Licence Declarations
		/// <summary>
		/// Only a new row (idFine == 0) under the "Trial" licence is checked. For example, with
		/// RowCount 3 it is refused and false is returned; with RowCount 2 it is allowed.
		/// </summary>
		public bool LicenceTrial()
		{
			if(Shortcut.Data.Licence == "Trial" && FineRow.idFine == 0)
			{
				int countRows = Shortcut.Data.Database.Tables.Fine.RowCount();
				if(countRows >= 3)
				{
					// The refused new row leaves the table, so a later Save does not store it.
					Shortcut.Data.Database.Tables.Fine.Rows.Remove(FineRow);
					Session.Limit(this,"Fine");
					return false;
				}
			}
			return true;
		}
		#endregion
		/// <summary>
		/// RightMenu also ends here after saving, so the same RowState check runs on the just-saved
		/// row.
		/// </summary>
		public void LeftMenu()
		{
			// A new fine left unsaved is dropped from the table's rows, so a later Save does not
			// insert it.
			if (fineRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
				Shortcut.Data.Database.Tables.Fine.Rows.Remove(fineRow);
			CastClose(this);
		}
		/// <summary>
		/// Earlier error marks are cleared first. Both checks run before the early return, so an
		/// empty reason and an amount of 0 show two errors and nothing is saved.
		/// </summary>
		public void RightMenu()
		{
			TControl.ErrorProvider.ClearErrors();
			bool valid = true;
			if (string.IsNullOrEmpty(reasonTextBox.Text))
			{
				valid = false;
				TControl.ErrorProvider.SetError(reasonTextBox,Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
			}
			if ((decimal)amountNumericBox.Value <= 0)
			{
				valid = false;
				TControl.ErrorProvider.SetError(amountNumericBox, Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
			}
			if (!valid)
				return;
			// The default cursor is set again at the end only if Save and CastRefresh do not
			// throw.
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// The IDs come from the current shared Shortcut.Data selections, not from the row as
			// it was loaded.
			fineRow.IDAuto = Shortcut.Data.Auto.IDAuto;
			fineRow.IDDriver = Shortcut.Data.Driver.IDDriver;
			fineRow.Reason = reasonTextBox.Text;
			fineRow.Comment = commentTextBox.Text;
			fineRow.Date = dateTimePickerControl.DateTime;
			fineRow.Amount = (decimal)amountNumericBox.Value;
			Shortcut.Data.Database.Tables.Fine.Save();
			if (CastRefresh != null)
				CastRefresh(fineRow);
			LeftMenu();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}
		public void PerformTranslation()
		{
			if (!Shortcut.Data.IsRuntime)
				return;
			// A new row gets "Detail" plus the description. A stored row gets the form "Detail:
			// description; reason".
			if (fineRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
				this.Text = string.Format("{0} {1}", Shortcut.Data.Database.Tables.Translation.Translate("Detail"), Shortcut.Data.Auto.Description);
			else
				this.Text = string.Format("{0}: {1}; {2}", Shortcut.Data.Database.Tables.Translation.Translate("Detail"), Shortcut.Data.Auto.Description, fineRow.Reason);
			this.amountLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Amount");
			this.reasonLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Reason");
			this.commentLabel.Text = Shortcut.Data.Database.Tables.Translation.Translate("Comment");
			// The text is translated once and copied to the other two buttons.
			this.amountKeyBoardButton.StandardText = Shortcut.Data.Database.Tables.Translation.Translate("Key");
			this.reasonKeyBoardButton.StandardText = amountKeyBoardButton.StandardText;
			this.commentKeyBoardButton.StandardText = amountKeyBoardButton.StandardText;
		}

		private void amountKeyBoardButton_Click(object sender, EventArgs e)
		{
			// The keyboard is shared, so its title, starting value and sub-profile are set again
			// on every click.
			Session.KeyBoard.myKeyboard.DisplayTitle = amountLabel.Text;
			Session.KeyBoard.myKeyboard.Value = amountNumericBox.Text;
			Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
			// Combine rather than assign, so other subscribers on the shared keyboard keep their
			// handlers; this one is removed first, so repeated clicks keep one subscription.
			Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(AmountResponseCasted);
			Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(AmountResponseCasted);
			Session.KeyBoard.Show();

		}
		/// <summary>
		/// decimal.Parse uses the current culture. Text such as "abc" throws, the catch returns,
		/// and the amount box keeps its old value.
		/// </summary>
		private void AmountResponseCasted(object source)
		{
			decimal value = 0;
			try
			{
				value = decimal.Parse(source.ToString());
			}
			catch
			{
				return;
			}
			amountNumericBox.Value = value;
			// The handler is detached only after a parseable value, so on a parse failure it stays
			// combined and the keyboard stays open for another try; removal matches by
			// target and method, so a fresh delegate instance removes the one added on click.
			Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(AmountResponseCasted);
			Session.KeyBoard.Hide();
		}
		/// <summary>
		/// Works like the amount button, but with the "Upper" sub-profile and no parsing, so any
		/// text is accepted. RightMenu still rejects an empty reason.
		/// </summary>
		private void reasonKeyBoardButton_Click(object sender, EventArgs e)
		{
			Session.KeyBoard.myKeyboard.DisplayTitle = reasonLabel.Text;
			Session.KeyBoard.myKeyboard.Value = reasonTextBox.Text;
			Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(ReasonResponseCasted);
			Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(ReasonResponseCasted);
			Session.KeyBoard.Show();
		}
		private void ReasonResponseCasted(object source)
		{
			// Unlike the amount handler, this one always detaches itself and hides the keyboard
			// after the first response.
			reasonTextBox.Text = source.ToString();
			Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(ReasonResponseCasted);
			Session.KeyBoard.Hide();
		}
		private void commentKeyBoardButton_Click(object sender, EventArgs e)
		{
			Session.KeyBoard.myKeyboard.DisplayTitle = commentLabel.Text;
			Session.KeyBoard.myKeyboard.Value = commentTextBox.Text;
			Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(CommentResponseCasted);
			Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(CommentResponseCasted);
			Session.KeyBoard.Show();
		}
		private void CommentResponseCasted(object source)
		{
			// Any text, including empty, is taken; the comment is not checked in RightMenu.
			commentTextBox.Text = source.ToString();
			Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(CommentResponseCasted);
			Session.KeyBoard.Hide();
		}
		#endregion
	}
}
