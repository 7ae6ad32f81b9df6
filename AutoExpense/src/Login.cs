/*
 * Signs the operator in. At startup the account and password boxes are filled either with fixed
 * defaults, when the database has just been created, or with values read from the Protect store.
 * RightMenu checks both fields, authorizes them against the Operator table and counts failed
 * attempts. On success it may store the credentials, opens MainAuto and closes this form. The two
 * Key buttons open the shared on-screen keyboard and attach a handler that writes the result into
 * one text box and then detaches itself.
 */
#pragma mark -
#pragma mark Liaries

using System;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using DrameNex;

#pragma mark -

namespace AutoExpense {
    
    #region Login class description

    /// <summary>
    /// AutoExpense.Login.cs
    /// Class representing Login form 
    /// The operator (user) provides the access. The form checks the password and save information into the Protect section
    /// </summary>

    #endregion
    
    #region Main class implementation

#pragma warning disable 520
    public class Login : DefaultForm, InterfaceForm {
        /// <summary>
        /// Attempts left. Only failed authorizations lower it; empty fields do not. Trace: the
        /// first failure shows 3 and leaves 2, the second shows 2, the third shows 1 and leaves 0,
        /// and the fourth press exits the application.
        /// </summary>
        int tryLogin = 3;

     #region Designer

        private System.ComponentModel.IContainer components = null;
        private TControl.Label passwordLabel;
        private TControl.Label accountLabel;
        public TControl.TextBox passwordTextBox;
        public TControl.TextBox accountTextBox;
        public TControl.Label infoLabel;
        public TControl.CheckBox rememberCheckBox;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private DrameNex.Button passwordKeyBoardButton;
        private DrameNex.Button accountKeyBoardButton;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.passwordLabel = new TControl.Label();
            this.accountLabel = new TControl.Label();
            this.passwordTextBox = new TControl.TextBox();
            this.accountTextBox = new TControl.TextBox();
            this.infoLabel = new TControl.Label();
            this.rememberCheckBox = new TControl.CheckBox();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.passwordKeyBoardButton = new DrameNex.Button();
            this.accountKeyBoardButton = new DrameNex.Button();
            this.SuspendLayout();
            // 
            // passwordLabel
            // 
            this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.passwordLabel.ForeColor = System.Drawing.Color.White;
            this.passwordLabel.Location = new System.Drawing.Point(11, 143);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(219, 19);
            this.passwordLabel.Text = "Password";
            // 
            // accountLabel
            // 
            this.accountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.accountLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.accountLabel.ForeColor = System.Drawing.Color.White;
            this.accountLabel.Location = new System.Drawing.Point(11, 96);
            this.accountLabel.Name = "accountLabel";
            this.accountLabel.Size = new System.Drawing.Size(219, 19);
            this.accountLabel.Text = "Account";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordTextBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.passwordTextBox.Location = new System.Drawing.Point(11, 163);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(159, 26);
            this.passwordTextBox.TabIndex = 5;
            // 
            // accountTextBox
            // 
            this.accountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.accountTextBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.accountTextBox.Location = new System.Drawing.Point(11, 116);
            this.accountTextBox.Name = "accountTextBox";
            this.accountTextBox.Size = new System.Drawing.Size(159, 26);
            this.accountTextBox.TabIndex = 2;
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabel.ForeColor = System.Drawing.Color.White;
            this.infoLabel.Location = new System.Drawing.Point(11, 208);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(219, 19);
            // 
            // rememberCheckBox
            // 
            this.rememberCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rememberCheckBox.ForeColor = System.Drawing.Color.White;
            this.rememberCheckBox.Location = new System.Drawing.Point(11, 189);
            this.rememberCheckBox.Name = "rememberCheckBox";
            this.rememberCheckBox.Size = new System.Drawing.Size(219, 18);
            this.rememberCheckBox.TabIndex = 6;
            this.rememberCheckBox.Text = "Remember";
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.logoPictureBox.Location = new System.Drawing.Point(11, 42);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(219, 50);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // passwordKeyBoardButton
            // 
            this.passwordKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.passwordKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.passwordKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.passwordKeyBoardButton.GradientStart = 20;
            this.passwordKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.passwordKeyBoardButton.Location = new System.Drawing.Point(169, 163);
            this.passwordKeyBoardButton.Name = "passwordKeyBoardButton";
            this.passwordKeyBoardButton.Size = new System.Drawing.Size(61, 26);
            this.passwordKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.passwordKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.passwordKeyBoardButton.StandardText = "Key";
            this.passwordKeyBoardButton.TabIndex = 11;
            this.passwordKeyBoardButton.UseBorderColor = true;
            this.passwordKeyBoardButton.UseGradient = true;
            this.passwordKeyBoardButton.Click += new System.EventHandler(this.passwordKeyBoardButton_Click);
            // 
            // accountKeyBoardButton
            // 
            this.accountKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.accountKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.accountKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.accountKeyBoardButton.GradientStart = 20;
            this.accountKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.accountKeyBoardButton.Location = new System.Drawing.Point(169, 116);
            this.accountKeyBoardButton.Name = "accountKeyBoardButton";
            this.accountKeyBoardButton.Size = new System.Drawing.Size(61, 26);
            this.accountKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.accountKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.accountKeyBoardButton.StandardText = "Key";
            this.accountKeyBoardButton.TabIndex = 16;
            this.accountKeyBoardButton.UseBorderColor = true;
            this.accountKeyBoardButton.UseGradient = true;
            this.accountKeyBoardButton.Click += new System.EventHandler(this.accountKeyBoardButton_Click);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.accountKeyBoardButton);
            this.Controls.Add(this.passwordKeyBoardButton);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.accountTextBox);
            this.Controls.Add(this.rememberCheckBox);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.accountLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Name = "Login";
            this.Controls.SetChildIndex(this.passwordTextBox, 0);
            this.Controls.SetChildIndex(this.accountLabel, 0);
            this.Controls.SetChildIndex(this.passwordLabel, 0);
            this.Controls.SetChildIndex(this.infoLabel, 0);
            this.Controls.SetChildIndex(this.rememberCheckBox, 0);
            this.Controls.SetChildIndex(this.accountTextBox, 0);
            this.Controls.SetChildIndex(this.logoPictureBox, 0);
            this.Controls.SetChildIndex(this.passwordKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.accountKeyBoardButton, 0);
            this.ResumeLayout(false);
        }

     #endregion

     #region Constructor

        public Login() {
            InitializeComponent();

            if (Helper.Shortcut.Data.IsRuntime) {
                PerformDesign();
                PerformTranslation();
                
                this.BackColor = Helper.Shortcut.Media.ColorListBack;
                this.CheckRemember();
            }
        }

     #endregion

     #region PerformDesign

        private void PerformDesign() {
            this.logoPictureBox.Image = (Helper.Shortcut.Media.Image("Torralix"));
        }
        
     #endregion

     #region CheckRemember

        /// <summary>
        /// Fields are filled whenever a non-empty "Remember" value exists, whether it parses as
        /// true or false. Boolean.Parse throws a FormatException for any text other than "True" or
        /// "False", ignoring case. A null RAccount or RPwd leaves that box unchanged.
        /// </summary>
        private void CheckRemember() {

            if (DalvoTra.Helper.Session.bDatabaseJustCreated) {
                this.accountTextBox.Text = "admin";
                this.passwordTextBox.Text = "admin";
                this.rememberCheckBox.Checked = true;
            }
            else {
                string str = Helper.Shortcut.Data.Protect.Read("Remember");
                if (!string.IsNullOrEmpty(str)) {
                    this.rememberCheckBox.Checked = Boolean.Parse(str);
                    
                    str = Helper.Shortcut.Data.Protect.Read("RAccount");
                    if (str != null) {
                        this.accountTextBox.Text = str;
                    }
                    str = Helper.Shortcut.Data.Protect.Read("RPwd");
                    if (str != null) {
                        this.passwordTextBox.Text = str;
                    }
                }
            }
        }
        
     #endregion
        
     #region LeftMenu
        
        /// <summary>
        /// Exits the whole application, not just this form; RightMenu also uses it once the
        /// attempts run out.
        /// </summary>
        public void LeftMenu() {
            Application.Exit();
        }
        
     #endregion

     #region RightMenu

        public void RightMenu() {
            Cursor.Current = Cursors.WaitCursor;

            TControl.ErrorProvider.ClearErrors();
            // Once the attempts are used up, the next press exits instead of trying again.
            if (tryLogin <= 0) {
                Cursor.Current = Cursors.Default;
                LeftMenu();
                return;
            }

            TControl.ErrorProvider.ClearErrors();
            bool bClear = true;

            // Both fields are checked before returning, so both errors can show at once. A press
            // that stops here does not use up an attempt.
            if (string.IsNullOrEmpty(this.accountTextBox.Text)) {
                bClear = false;
                TControl.ErrorProvider.SetError(accountTextBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("MandatoryField"));
            }
            if (string.IsNullOrEmpty(this.passwordTextBox.Text)) {
                bClear = false;
                TControl.ErrorProvider.SetError(passwordTextBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("MandatoryField"));
            }
            if (!bClear) {
                Cursor.Current = Cursors.Default;
                return;
            }

            // A null result means the account was refused. The result is kept in shared data as
            // the current operator, and a refusal stores null there.
            Helper.Shortcut.Data.CurrentOperatorRow = Helper.Shortcut.Data.Database.Tables.Operator.Authorize(this.accountTextBox.Text, this.passwordTextBox.Text);
            if (Helper.Shortcut.Data.CurrentOperatorRow == null) {
                // The message shows the count before it is lowered, so it includes the attempt
                // just made.
                infoLabel.Text = string.Format("{0}. {1}: {2}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("AccountUnAuthorized"),  Helper.Shortcut.Data.Database.Tables.Translation.Translate("Tries"), tryLogin);
                tryLogin--;
            }
            else {
                // Credentials are written when the box is checked; unchecked, the stored ones are
                // cleared, so the next start fills in nothing. Save persists the three Write calls
                // together.
                if (this.rememberCheckBox.Checked) {
                    Helper.Shortcut.Data.Protect.Write("RAccount", accountTextBox.Text);
                    Helper.Shortcut.Data.Protect.Write("RPwd", passwordTextBox.Text);
                    Helper.Shortcut.Data.Protect.Write("Remember", true.ToString());
                    
                    Helper.Shortcut.Data.Protect.Save();
                }
                else {
                    Helper.Shortcut.Data.Protect.Write("RAccount", string.Empty);
                    Helper.Shortcut.Data.Protect.Write("RPwd", string.Empty);
                    Helper.Shortcut.Data.Protect.Write("Remember", string.Empty);

                    Helper.Shortcut.Data.Protect.Save();
                }

                Cursor.Current = Cursors.WaitCursor;

                // MainAuto gets this form's open, close and context-menu handlers, so it opens and
                // closes forms through the same host. It is opened before Init runs, and this form
                // closes last.
                MainAuto main = new MainAuto();
                main.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
                
                main.CastOpen += this.CastOpen;
                main.CastClose += this.CastClose;
                main.CastContextMenu += this.CastContextMenu;
                CastOpen(main);

                main.Init(null);

                CastClose(this);
            }

            Cursor.Current = Cursors.Default;
        }

    #endregion

    #region Perform Translation

        public void PerformTranslation() {
            if (!Helper.Shortcut.Data.IsRuntime) { return; }

            this.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Authorization");

            accountLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Account");
            passwordLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Password");
            this.rememberCheckBox.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Remember");
            this.accountKeyBoardButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");

            // Both keyboard buttons show the same translated text.
            this.passwordKeyBoardButton.StandardText = this.accountKeyBoardButton.StandardText;
        }

    #endregion

    #region Key

        /// <summary>
        /// The keyboard is shared, so the handler is attached for this one request and removed when
        /// the response arrives. A later keyboard response therefore cannot overwrite the account
        /// box.
        /// </summary>
        private void accountKeyBoardButton_Click(object sender, EventArgs e) {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.accountLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = this.accountTextBox.Text;

            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Lower");
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(AccountResponseCasted);
            Helper.Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(AccountResponseCasted);

            Helper.Session.KeyBoard.Show();
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when they have
        /// the same target and method.
        /// </summary>
        private void AccountResponseCasted(object source) {
            this.accountTextBox.Text = source.ToString();
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(AccountResponseCasted);
            Helper.Session.KeyBoard.Hide();
        }

    #endregion

    #region Key

        /// <summary>
        /// Same one-shot pattern as the account button, writing to the password box.
        /// </summary>
        private void passwordKeyBoardButton_Click(object sender, EventArgs e) {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.passwordLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = this.passwordTextBox.Text;

            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Lower");
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(PasswordResponseCasted);
            Helper.Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(PasswordResponseCasted);

            Helper.Session.KeyBoard.Show();
        }

        private void PasswordResponseCasted(object source) {
            this.passwordTextBox.Text = source.ToString();
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(PasswordResponseCasted);
            Helper.Session.KeyBoard.Hide();
        }

        #endregion
    }

#pragma warning restore 520

    #endregion
}
