/*
 * A licence entry form: the user types a code, by hand or through the shared session keyboard, and
 * the menu item checks it against a fixed literal. On a match, "Final" is stored in
 * Helper.Shortcut.Data.Licence and written under "ML" to the protected store, which is then saved.
 * ShowLicenced runs at construction and after a match; when the licence is "Final" it swaps the
 * entry controls for a thank-you label. A matched code also raises a restart message, and closing
 * that message exits the application.
 */
using System;
using System.Windows.Forms;

namespace AutoExpense
{
	public partial class Licence : TControl.DefaultForm, TControl.InterfaceForm
	{
        #region Fields
        /// <summary>
        /// Attempts left: after three wrong codes this reaches 0, and the next click closes the
        /// form without checking the code.
        /// </summary>
        private int tries = 3;
		#endregion

		#region Constructor
		public Licence()
		{
			InitializeComponent();

            // Images and translations come from runtime data, so these steps are skipped when the
            // form is built at design time.
            if (Helper.Shortcut.Data.IsRuntime)
            {
                PerformDesign();
                PerformTranslation();
                // Hides the entry controls at once if the licence was already "Final" when the
                // form opened.
                ShowLicenced();
            }
        }
        #endregion

        #region Design
        void PerformDesign()
        {
            this.codeMenuItem.MenuImage = Helper.Shortcut.Media.Image("Edit");
        }
		#endregion

		#region Private
        private void ShowLicenceMessageNotValid()
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // The message box is opened through this form's CastOpen and closed through its
            // CastClose, the same pair the form uses for itself.
            TControl.MessageInput MessageInput = new TControl.MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Warning"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("LicenceNotValid"), TControl.MessageInput.eTypeMessage.Warning);
            MessageInput.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
            MessageInput.CastClose += CastClose;
            MessageInput.CastOpen += CastOpen;
            CastOpen(MessageInput);

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region InterfaceForm members
		public void LeftMenu()
		{
		}

		/// <summary>
		/// The right soft key closes the licence form.
		/// </summary>
		public void RightMenu()
		{
            CastClose(this);
		}

        public void DisplaCloseApplication()
        {
            TControl.MessageInput MessageInput = new TControl.MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Warning"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("LicenceProcessedRestartNeeded"), TControl.MessageInput.eTypeMessage.Warning);
            MessageInput.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
            // Unlike the invalid-code message, closing this one calls CloseApplication rather than
            // CastClose, so the whole application exits.
            MessageInput.CastClose += new ElveVio.dvGeneralEvent(CloseApplication);
            MessageInput.CastOpen += CastOpen;
            CastOpen(MessageInput);
        }

        private void CloseApplication(object source)
        {
            Application.Exit();
        }

		public void PerformTranslation()
		{
			// Caption
			this.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Licence");
			
			// Labels
            codeLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Code");

            codeKeyBoardButton.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");

            // Menu
            codeMenuItem.MenuText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Licence");
		}
		#endregion

        #region KeyBoard
        void codeKeyBoardButton_Click(object sender, EventArgs e)
        {
            // The keyboard is a shared session object, so its title, value and sub-profile are set
            // again on every click.
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = codeLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = codeTextBox.Text;

            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            // The handler is removed in CodeResponseCasted, so the response is applied to this
            // text box only once per keyboard round.
            Helper.Session.KeyBoard.myKeyboard.CastResponse += CodeResponseCasted;
            Helper.Session.KeyBoard.Show();
        }

        void CodeResponseCasted(object source)
        {
            // The keyboard passes its edited value as the event source.
            codeTextBox.Text = source.ToString();

            Helper.Session.KeyBoard.myKeyboard.CastResponse -= CodeResponseCasted;
            Helper.Session.KeyBoard.Hide();
        }
        #endregion

        #region TriggerMenu
        void codeMenuItem_Click(object sender, EventArgs e)
        {
            if (tries <= 0)
            {
                CastClose(this);
                return;
            }
            // A null or empty code fails, and the comparison trims and lowercases the input, so
            // surrounding spaces and letter case are ignored.
            if (string.IsNullOrEmpty(codeTextBox.Text) ||
                codeTextBox.Text.Trim().ToLower() != "licence-master-key-placeholder")
            {
                tries--;
                ShowLicenceMessageNotValid();
                return;
            }

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Licence must be set before ShowLicenced, which reads it, and Save after Write keeps
            // the "ML" entry stored.
            Helper.Shortcut.Data.Licence = "Final";
            Helper.Shortcut.Data.Protect.Write("ML", Helper.Shortcut.Data.Licence);
            Helper.Shortcut.Data.Protect.Save();
            
            codeTextBox.Text = string.Empty;

            ShowLicenced();
            DisplaCloseApplication();

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region ShowLicenced
        void ShowLicenced()
        {
            // Any value other than "Final" leaves the entry controls as they are.
            if (Helper.Shortcut.Data.Licence != "Final")
            {
                return;
            }

            codeMenuItem.Visible = false;
            codeTextBox.Visible = false;
            codeLabel.Visible = false;
            codeKeyBoardButton.Visible = false;

            // Joins the two translations with " - ", e.g. "Licensed - ThankYou" when both keys
            // translate to themselves.
            infoLicenceLabel.Text = string.Format("{0} - {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Licensed"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("ThankYou"));
            infoLicenceLabel.Visible = true;
        }
        #endregion
    }
}
