/*
 * Edits the text of one translation row: the form shows the row's code in a label and its value in
 * a text box, and a button opens the session's shared on-screen keyboard to fill that box.
 * Runtime-only work (colors, loading the row, captions) is skipped otherwise, so the form can be
 * built without a row. RightMenu validates the text, writes it into the row, saves the translation
 * table, notifies CastRefresh and closes through LeftMenu.
 */
using System;
using System.Drawing;
using TControl;
using DalvoTra.Tables;
using DrameNex.Keyboard;
using AnchorStyles = System.Windows.Forms.AnchorStyles;
using AutoScaleMode = System.Windows.Forms.AutoScaleMode;

namespace AutoExpense.Detail
{
    public class Translation : DefaultForm, InterfaceForm
    {
        private TextBox descriptionTextBox;
        private Label descriptionLabel;
        private DrameNex.Button descriptionKeyBoardButton;
        private Label codeLabel;
        /// <summary>
        /// Row being edited; assigned through TranslationRow so the controls follow it, and left
        /// null when the form is built outside runtime.
        /// </summary>
        private DalvoTra.Tables.Translation.TranslationRow translationRow;

        public Translation(DalvoTra.Tables.Translation.TranslationRow translationRow)
        {
            this.InitializeComponent();

            if (Helper.Shortcut.Data.IsRuntime)
            {
                this.BackColor = Helper.Shortcut.Media.ColorListBack;
                // Assigned before PerformTranslation, which reads the row's RowState and Code for
                // the caption.
                this.TranslationRow = translationRow;
                this.PerformTranslation();
            }
        }

        public DalvoTra.Tables.Translation.TranslationRow TranslationRow
        {
            get { return this.translationRow; }
            set
            {
                // The setter dereferences value, so it expects a non-null row; it copies Code into
                // the label and Value into the text box and writes nothing back.
                this.translationRow = value;
                this.codeLabel.Text = this.translationRow.Code;
                this.descriptionTextBox.Text = this.translationRow.Value;
            }
        }

        private void InitializeComponent()
        {
            // Initialize Object
            this.descriptionTextBox = new TControl.TextBox();
            this.descriptionLabel = new TControl.Label();
            this.descriptionKeyBoardButton = new DrameNex.Button();
            this.codeLabel = new Label();

            // Supend Layout
            this.SuspendLayout();

            // descriptionTextBox
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            this.descriptionTextBox.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.descriptionTextBox.Location = new System.Drawing.Point(2, 152);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(194, 26);
            this.descriptionTextBox.TabIndex = 0;

            // descriptionLabel
            this.descriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.descriptionLabel.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.descriptionLabel.ForeColor = Color.White;
            this.descriptionLabel.Location = new System.Drawing.Point(2, 137);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(95, 14);
            this.descriptionLabel.Text = "Description";

            //descriptionKeyBoardButton
            this.descriptionKeyBoardButton.BorderColor = Color.Silver;
            this.descriptionKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.descriptionKeyBoardButton.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.descriptionKeyBoardButton.GradientEndColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.descriptionKeyBoardButton.GradientStart = 20;
            this.descriptionKeyBoardButton.GradientStartColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.descriptionKeyBoardButton.Location = new System.Drawing.Point(198, 153);
            this.descriptionKeyBoardButton.Name = "descriptionKeyBoardButton";
            this.descriptionKeyBoardButton.Size = new System.Drawing.Size(41, 24);
            this.descriptionKeyBoardButton.StandardColor = Color.WhiteSmoke;
            this.descriptionKeyBoardButton.StandardFont = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.descriptionKeyBoardButton.StandardText = "Key";
            this.descriptionKeyBoardButton.TabIndex = 17;
            this.descriptionKeyBoardButton.UseBorderColor = true;
            this.descriptionKeyBoardButton.UseGradient = true;
            this.descriptionKeyBoardButton.Click += new System.EventHandler(this.descriptionKeyBoardButton_Click);

            // codeLabel
            this.codeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            this.codeLabel.Font = new Font("Tahoma", 10F, (FontStyle.Regular));
            this.codeLabel.ForeColor = Color.White;
            this.codeLabel.Location = new System.Drawing.Point(2, 90);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(234, 45);
            this.codeLabel.Text = "Code";

            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.descriptionKeyBoardButton);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Name = "Translation";

            // Child Index
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.codeLabel, 0);
            this.Controls.SetChildIndex(this.descriptionKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.descriptionTextBox, 0);
            
            // Resume Layout
            this.ResumeLayout(false);

        }

        #region Interface

        public void LeftMenu()
        {
            // Close Detail
            this.CastClose(this);
        }

        public void RightMenu()
        {
            // Focus
            this.Focus();
            // Old error marks are cleared so only this pass's failures are shown.
            TControl.ErrorProvider.ClearErrors();

            // Is Valid
            bool isValid = true;

            // Check Description
            if (string.IsNullOrEmpty(this.descriptionTextBox.Text))
            {
                // Only empty text is rejected: a value of two spaces passes the check and is saved
                // as is.
                isValid = false;
                TControl.ErrorProvider.SetError(this.descriptionTextBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }
                            
            // Check Valid
            if (!isValid) return;
            // The wait cursor is set only after validation passes, so an invalid form returns
            // without changing the cursor.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Focus
            this.Focus();

            // Set Translation
            this.TranslationRow.Value = this.descriptionTextBox.Text;

            // Save
            Helper.Shortcut.Data.Database.Tables.Translation.Save();

            // Refresh
            if (this.CastRefresh != null)
                this.CastRefresh(this.translationRow);

            // Close Detail
            this.LeftMenu();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        public void PerformTranslation()
        {
            if (!Helper.Shortcut.Data.IsRuntime) return;

            // A New row gets a generic caption made of the translated Detail and Translation
            // words; an existing row shows Detail: followed by its code.
            if (this.translationRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
                this.Text = String.Format("{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Translation"));
            else
                this.Text = String.Format("{0}: {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), this.translationRow.Code);

            this.descriptionKeyBoardButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
        }
        #endregion

        private void descriptionKeyBoardButton_Click(object sender, EventArgs e)
        {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.descriptionLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = this.descriptionTextBox.Text;
            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            // Detaching before attaching keeps exactly one subscription on the shared keyboard
            // even when the button is pressed several times.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.DescriptionResponseCasted);
            Helper.Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(this.DescriptionResponseCasted);
            Helper.Session.KeyBoard.Show();
        }
        private void DescriptionResponseCasted(object source)
        {
            this.descriptionTextBox.Text = source.ToString();
            // Unsubscribes once the text is taken so later keyboard responses do not overwrite
            // this box.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.DescriptionResponseCasted);
            Helper.Session.KeyBoard.Hide();
        }
    }
}
