/*
 * Edits the single integer setting RoundBy, either typed into a numeric box or entered on the
 * shared on-screen keyboard. At run time the constructor fills the box from
 * Helper.Shortcut.Data.RoundBy. RightMenu rejects a negative value, writes and saves the setting,
 * updates the in-memory value and closes. The keyboard button subscribes RoundByResponseCasted to
 * the keyboard's response event, and that handler unsubscribes itself once a value parses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using DalvoTra.Tables;
using DrameNex;
using DrameNex.Keyboard;

namespace AutoExpense.Setting
{
	public class MenuConvert : DefaultForm, InterfaceForm
	{
		private DrameNex.Button roundByFormatKeyBoardButton;

		private global::TControl.NumericBox roundByNumericBox;

		private IContainer components;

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
			roundByFormatKeyBoardButton = new DrameNex.Button();
			roundByNumericBox = new global::TControl.NumericBox();
			SuspendLayout();
			roundByFormatKeyBoardButton.Anchor = default(AnchorStyles);
			roundByFormatKeyBoardButton.BorderColor = Color.Silver;
			roundByFormatKeyBoardButton.GradientEndColor = Color.FromArgb(224, 224, 224);
			roundByFormatKeyBoardButton.GradientStart = 20;
			roundByFormatKeyBoardButton.GradientStartColor = Color.FromArgb(64, 64, 64);
			roundByFormatKeyBoardButton.Location = new Point(181, 124);
			roundByFormatKeyBoardButton.Name = "roundByFormatKeyBoardButton";
			roundByFormatKeyBoardButton.Size = new Size(56, 20);
			roundByFormatKeyBoardButton.StandardColor = Color.WhiteSmoke;
			roundByFormatKeyBoardButton.StandardFont = new Font("Tahoma", 10f, FontStyle.Regular);
			roundByFormatKeyBoardButton.StandardText = "Key";
			roundByFormatKeyBoardButton.TabIndex = 23;
			roundByFormatKeyBoardButton.UseBorderColor = true;
			roundByFormatKeyBoardButton.UseGradient = true;
			roundByFormatKeyBoardButton.Click += new EventHandler(roundByKeyBoardButton_Click);
			roundByNumericBox.Anchor = default(AnchorStyles);
			roundByNumericBox.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			roundByNumericBox.Location = new Point(3, 124);
			roundByNumericBox.Name = "roundByNumericBox";
			roundByNumericBox.Size = new Size(172, 20);
			roundByNumericBox.TabIndex = 26;
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(roundByNumericBox);
			Controls.Add(roundByFormatKeyBoardButton);
			Name = "MenuConvert";
			Controls.SetChildIndex(roundByFormatKeyBoardButton, 0);
			Controls.SetChildIndex(roundByNumericBox, 0);
			ResumeLayout(false);
		}

		public MenuConvert()
		{
			InitializeComponent();
			if (Helper.Shortcut.Data.IsRuntime)
			{
				PerformTranslation();
				SetAndLinkData();
			}
		}

		private void SetAndLinkData()
		{
			roundByNumericBox.Value = Helper.Shortcut.Data.RoundBy;
		}

		private void roundByKeyBoardButton_Click(object sender, EventArgs e)
		{
			Helper.Session.KeyBoard.myKeyboard.DisplayTitle = Helper.Shortcut.Data.Database.Tables.Translation.Translate("RoundBy");
			Helper.Session.KeyBoard.myKeyboard.Value = roundByNumericBox.Value.ToString();
			Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
			// Removing the handler before adding it keeps a single subscription when the button is
			// pressed repeatedly, so one response is not handled twice.
			Helper.Session.KeyBoard.myKeyboard.CastResponse -= new dvGeneralEvent(RoundByResponseCasted);
			Helper.Session.KeyBoard.myKeyboard.CastResponse += new dvGeneralEvent(RoundByResponseCasted);
			Helper.Session.KeyBoard.Show();
		}

		private void RoundByResponseCasted(object source)
		{
			int roundBy = 0;
			try
			{
				// "12" parses to 12; text such as "1.5" or an empty string throws, and the handler
				// returns with the box, the subscription and the open keyboard left as they were.
				roundBy = int.Parse(source.ToString());
			}
			catch (Exception)
			{
				return;
			}
			roundByNumericBox.Value = roundBy;
			// The handler detaches only after a successful parse, so the keyboard stays bound to
			// this form until a valid number arrives.
			Helper.Session.KeyBoard.myKeyboard.CastResponse -= new dvGeneralEvent(RoundByResponseCasted);
			Helper.Session.KeyBoard.Hide();
		}

		public void LeftMenu()
		{
			// Closes without saving, so any change in the box is discarded.
			base.CastClose(this);
		}

		public void RightMenu()
		{
			bool ok = true;
			TControl.ErrorProvider.ClearErrors();
			// The value is cast to int before the check, and zero is accepted.
			if ((int)roundByNumericBox.Value < 0)
			{
				ok = false;
				TControl.ErrorProvider.SetError(roundByNumericBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
			}
			if (!ok)
			{
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			// The setting is saved to its file before the in-memory RoundBy changes, so later code
			// uses the new value without reloading.
			Helper.Shortcut.Data.Setting.Write("RoundBy", roundByNumericBox.Value);
			Helper.Shortcut.Data.Setting.Save();
			Helper.Shortcut.Data.RoundBy = (int)roundByNumericBox.Value;
			base.CastClose(this);
			Cursor.Current = Cursors.Default;
		}

		public void PerformTranslation()
		{
			if (Helper.Shortcut.Data.IsRuntime)
			{
				Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Convert");
				roundByFormatKeyBoardButton.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
			}
		}
	}
}
