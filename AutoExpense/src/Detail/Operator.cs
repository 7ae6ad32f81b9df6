/*
 * Edits one operator row. The setter fills the name, account and password boxes from the row. The
 * right menu checks that all four boxes are filled and that the password matches its confirmation,
 * then writes the values back, saves the operator table, raises CastRefresh with the row and
 * closes through LeftMenu. Each key button opens the shared session keyboard on one box and
 * subscribes a matching handler, which copies the response into that box, unsubscribes and hides
 * the keyboard. The row must be set before PerformTranslation, which reads its RowState and names.
 */
using System;
using System.Windows.Forms;

using static AutoExpense.Helper.Shortcut;
using TControl;

namespace AutoExpense.Detail
{
	public partial class Operator : DefaultForm, InterfaceForm 
	{
		/// <summary>
		/// Backing field for OperatorRow. LeftMenu, RightMenu and PerformTranslation read it
		/// without a null check, so it must be set before they run.
		/// </summary>
		DalvoTra.Tables.Operator.OperatorRow operatorRow;
		
				
		public Operator(DalvoTra.Tables.Operator.OperatorRow operatorRow)
		{
			InitializeComponent();
			
			// Outside runtime the row is neither stored nor shown, and the labels keep their
			// designer text.
			if (Data.IsRuntime) 
    		{

				// Assigning through the property fills the text boxes. It comes before
				// PerformTranslation, which reads the row's RowState and names for the title.
				this.OperatorRow = operatorRow;
				this.PerformTranslation();
			}
		}
		
		public DalvoTra.Tables.Operator.OperatorRow OperatorRow
		{
			get 
    		{ 
				return this.operatorRow; 
			}
			set 
    		{ 
				this.operatorRow = value;
				
				this.firstNameTextBox.Text = value.FirstName;
				this.lastNameTextBox.Text = value.LastName;
				this.accountTextBox.Text = value.Account;
				
				// A null or empty stored password leaves both password boxes as they are.
				// Otherwise the decoded value goes into both, so an unchanged password passes the
				// match check in RightMenu.
				if (!string.IsNullOrEmpty(value.Password))
				{
					this.passwordTextBox.Text = DalvoTra.Helper.Code.Decode(value.Password);
					this.confirmationPasswordTextBox.Text = this.passwordTextBox.Text;
				}
			}
		}
		
		public void LeftMenu()
		{
			// A new operator left unsaved is dropped from the table's rows, so a later Save does
			// not insert it.
			if (this.operatorRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
				Data.Database.Tables.Operator.Rows.Remove(this.operatorRow);
			this.CastClose(this);
		}
		
		public void RightMenu()
		{
			// Errors from an earlier attempt are cleared first, so only the current failures show.
			TControl.ErrorProvider.ClearErrors();
			// Every check runs even after one fails, so all empty boxes are marked in one pass.
			bool isInputOk = true;
			
			if (string.IsNullOrEmpty(this.firstNameTextBox.Text))
			{
				isInputOk = false;
				TControl.ErrorProvider.SetError(this.firstNameTextBox, AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
			}
			if (string.IsNullOrEmpty(this.lastNameTextBox.Text))
			{
				isInputOk = false;
				TControl.ErrorProvider.SetError(this.lastNameTextBox, AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));	
			}
			if (string.IsNullOrEmpty(this.accountTextBox.Text))
			{
				isInputOk = false;
				TControl.ErrorProvider.SetError(this.accountTextBox, AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
			}
			if (string.IsNullOrEmpty(this.passwordTextBox.Text))
			{
				isInputOk = false;
				TControl.ErrorProvider.SetError(this.passwordTextBox, AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
			}
			
			// This runs even when the password box is empty. The mismatch message is set on the
			// password box, not on the confirmation box.
			if (this.passwordTextBox.Text != this.confirmationPasswordTextBox.Text)
			{
				isInputOk = false;
				TControl.ErrorProvider.SetError(this.passwordTextBox, AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("PasswordMismach"));
			}
			
			if (!isInputOk)
			{
				return;
			}
			
			// The wait cursor covers the save and is reset only after LeftMenu has closed the
			// form.
			Cursor.Current = Cursors.WaitCursor;
			
			this.operatorRow.FirstName = this.firstNameTextBox.Text;
			this.operatorRow.LastName = this.lastNameTextBox.Text;
			this.operatorRow.Account = this.accountTextBox.Text;
			// The row stores the output of Code.Encode, while the setter shows Code.Decode of the
			// stored value.
			this.operatorRow.Password = DalvoTra.Helper.Code.Encode(this.passwordTextBox.Text);
			Data.Database.Tables.Operator.Save();
			
			// Listeners receive the saved row before the form closes.
			this.CastRefresh(this.operatorRow);
			
			// Closing goes through LeftMenu, which removes the row from the table only if its
			// RowState is still New after the save.
			this.LeftMenu();
			Cursor.Current = Cursors.Default;
		}
		
		public void PerformTranslation()
		{
			if (!Data.IsRuntime) 
			{ 
				return; 
			}
			
			// A new row gets the title "Detail Operator" (both words translated). An existing one
			// shows "Detail: <first> <last>", taken from the row's stored names rather than from
			// the boxes.
			if (this.operatorRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
			{
				this.Text = string.Format("{0} {1}", AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Operator"));
			}
			else
			{
				this.Text = string.Format("{0}: {1} {2}", AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), this.operatorRow.FirstName, this.operatorRow.LastName);
			}
			
			this.firstNameLabel.Text = AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("FirstName");
			this.lastNameLabel.Text = AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("LastName");
			this.accountLabel.Text = AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Account");
			this.passwordLabel.Text = AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Password");
			this.confirmationPasswordLabel.Text = string.Format("{0} {1}", AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Confirmation"), AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Password"));
			
			// "Key" is translated once and copied to the other four keyboard buttons.
			this.firstNameKeyBoardButton.StandardText = AutoExpense.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
			this.lastNameKeyBoardButton.StandardText = this.firstNameKeyBoardButton.StandardText;
			this.accountKeyBoardButton.StandardText = this.firstNameKeyBoardButton.StandardText;
			this.passwordKeyBoardButton.StandardText = this.firstNameKeyBoardButton.StandardText;
			this.confirmPasswordKeyBoardButton.StandardText = this.firstNameKeyBoardButton.StandardText;
		}
		
		void firstNameKeyBoardButton_Click(object sender, EventArgs e)
		{
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.firstNameLabel.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = this.firstNameTextBox.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			
			// Removing before adding keeps repeated clicks from subscribing the handler twice,
			// which would run it twice per response.
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= FirstNameResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += FirstNameResponseCasted; 
			
			AutoExpense.Helper.Session.KeyBoard.Show();
		}
		void FirstNameResponseCasted(object source)
		{
			// The keyboard response replaces the box text. Unsubscribing right after stops later
			// keyboard use by another box or form from also writing here.
			this.firstNameTextBox.Text = source.ToString();
			
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= FirstNameResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.Hide();
		}
		
		void lastNameKeyBoardButton_Click(object sender, EventArgs e)
		{
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.lastNameLabel.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = this.lastNameTextBox.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			
			// Same remove-then-add step as for the first name, so each click leaves a single
			// subscription.
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= LastNameResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += LastNameResponseCasted; 
			
			AutoExpense.Helper.Session.KeyBoard.Show();
		}
		void LastNameResponseCasted(object source)
		{
			// Replaces the last name with the response, then drops the subscription and hides the
			// shared keyboard.
			this.lastNameTextBox.Text = source.ToString();
			
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= LastNameResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.Hide();
		}
		
		void accountKeyBoardButton_Click(object sender, EventArgs e)
		{
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.accountLabel.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = this.accountTextBox.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			
			// Same remove-then-add step, so only this handler's single subscription is added for
			// the account box.
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= AccountResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += AccountResponseCasted; 
			
			AutoExpense.Helper.Session.KeyBoard.Show();
		}
		void AccountResponseCasted(object source)
		{
			this.accountTextBox.Text = source.ToString();
			
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= AccountResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.Hide();
		}
		
		void passwordKeyBoardButton_Click(object sender, EventArgs e)
		{
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.passwordLabel.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = this.passwordTextBox.Text;
			// The password box uses the same Upper sub-profile as the name and account boxes.
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= PasswordResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += PasswordResponseCasted; 
			
			AutoExpense.Helper.Session.KeyBoard.Show();
		}
		void PasswordResponseCasted(object source)
		{
			// The response goes only into the password box, so the confirmation box must be set
			// separately for RightMenu's match check to pass.
			this.passwordTextBox.Text = source.ToString();
			
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= PasswordResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.Hide();
		}
		
		void confirmPasswordKeyBoardButton_Click(object sender, EventArgs e)
		{
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.confirmationPasswordLabel.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.Value = this.confirmationPasswordTextBox.Text;
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
			
			// Same remove-then-add step, so the confirmation box gets a single subscription per
			// click.
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= ConfirmResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse += ConfirmResponseCasted; 
			
			AutoExpense.Helper.Session.KeyBoard.Show();
		}
		void ConfirmResponseCasted(object source)
		{
			// Fills only the confirmation box. RightMenu compares it with the password box before
			// anything is saved.
			this.confirmationPasswordTextBox.Text = source.ToString();
			
			AutoExpense.Helper.Session.KeyBoard.myKeyboard.CastResponse -= ConfirmResponseCasted; 
			AutoExpense.Helper.Session.KeyBoard.Hide();
		}
	}
}
