/*
 * A form for editing one vehicle row, holding its description and kilometre reading. At runtime
 * the constructor loads the row into the controls through the AutoRow setter and then translates
 * the captions, which read the row. The two Key buttons open the shared on-screen keyboard and
 * take its reply through a handler that each response handler detaches again. RightMenu checks
 * both fields, writes them back with a new LastRefresh time, saves the Auto table, reports the row
 * through CastRefresh and ends by calling LeftMenu, which closes the form and first drops a row
 * still marked New.
 */
using AutoExpense.Helper;
using static AutoExpense.Helper.Shortcut;
using System;
using System.Windows.Forms;
using TControl;
using ElveVio;

namespace AutoExpense.Detail
{
    public class Auto : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// The row being edited; set it only through AutoRow, because the setter also fills the
        /// text box, the numeric box and the last-refresh label from it.
        /// </summary>
        private DalvoTra.Tables.Auto.AutoRow autoRow;
        private System.ComponentModel.IContainer components;
        private TControl.Label descriptionLabel;
        private TControl.TextBox descriptionTextBox;
        private TControl.Label kmLabel;
        private TControl.Label lastRefreshLabel;
        private TControl.NumericBox kmNumericBox;
        private DrameNex.Button descriptionKeyBoardButton;
        private DrameNex.Button kmButton;

        public Auto(DalvoTra.Tables.Auto.AutoRow autoRow)
        {
            this.InitializeComponent();
            // Outside runtime no row is touched, so the form can be built without any data loaded.
            if (Data.IsRuntime)
            {
                this.BackColor = Media.ColorListBack;
                // This has to come before PerformTranslation, which reads autoRow's RowState and
                // Description to build the title.
                this.AutoRow = autoRow;
                this.PerformTranslation();
            }
        }

        public DalvoTra.Tables.Auto.AutoRow AutoRow
        {
            get
            {
                return this.autoRow;
            }
            set
            {
                // The value must not be null, because the lines that follow read its fields
                // straight away.
                this.autoRow = value;
                this.descriptionTextBox.Text = this.autoRow.Description;
                this.kmNumericBox.Value = this.autoRow.KM;
                this.lastRefreshLabel.Text = string.Format("{0}: {1}", Data.Database.Tables.Translation.Translate("LastRefresh"), this.autoRow.LastRefresh.ToString(Data.DateTimeFormat));
            }
        }

        /// <summary>
        /// This handles cancelling and is also the last step of a successful RightMenu.
        /// </summary>
        public void LeftMenu()
        {
            // A new vehicle left unsaved is dropped from the table's rows, so a later Save does not
            // insert it.
            if (this.autoRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
                Data.Database.Tables.Auto.Rows.Remove(this.autoRow);
            // Hands this form to the CastClose handler that the opener attached.
            this.CastClose(this);
        }

        public void RightMenu()
        {
            this.Focus();
            // Clears the marks left by an earlier attempt, so only fields that fail now show an
            // error.
            TControl.ErrorProvider.ClearErrors();
            // Both checks run before the single early return, so both fields can be flagged
            // together: an empty description with 0 km marks both and saves nothing.
            bool OK = true;
            if (string.IsNullOrEmpty(this.descriptionTextBox.Text))
            {
                OK = false;
                TControl.ErrorProvider.SetError(this.descriptionTextBox, Data.Database.Tables.Translation.Translate("DataNonValid"));
            }
            // The reading must be at least 1 kilometre.
            if ((long)this.kmNumericBox.Value <= 0)
            {
                OK = false;
                TControl.ErrorProvider.SetError(this.kmNumericBox, Data.Database.Tables.Translation.Translate("DataNonValid"));
            }
            if (!OK)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            this.descriptionTextBox.Focus();
            // The form values are copied onto the row before the table's Save, so the save sees
            // them; LastRefresh is stamped with the local time.
            this.AutoRow.Description = this.descriptionTextBox.Text;
            this.AutoRow.KM = (long)this.kmNumericBox.Value;
            this.AutoRow.LastRefresh = DateTime.Now;
            Data.Database.Tables.Auto.Save();
            // When no current vehicle is set yet, the row just saved becomes the current one.
            if (Data.Auto == null)
            {
                Data.Auto = this.AutoRow;
            }
            // CastRefresh is optional, so it is checked for null; subscribers receive the updated
            // row.
            if (this.CastRefresh != null)
            {
                this.CastRefresh(this.autoRow);
            }
            this.LeftMenu();
            Cursor.Current = Cursors.Default;
        }

        public void PerformTranslation()
        {
            if (!Data.IsRuntime)
            {
                return;
            }
            // A new row has no description to show yet, so it gets the translated "Detail" plus
            // "Auto"; an existing row shows "Detail: " followed by its description.
            if (this.autoRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
            {
                this.Text = string.Format("{0} {1}", Data.Database.Tables.Translation.Translate("Detail"), Data.Database.Tables.Translation.Translate("Auto"));
            }
            else
            {
                this.Text = string.Format("{0}: {1}", Data.Database.Tables.Translation.Translate("Detail"), this.autoRow.Description);
            }
            this.descriptionLabel.Text = Data.Database.Tables.Translation.Translate("Description");
            this.kmLabel.Text = Data.Database.Tables.Translation.Translate("KM");
            this.descriptionKeyBoardButton.StandardText = Data.Database.Tables.Translation.Translate("Key");
            // The kilometre button reuses the caption just translated for the description button.
            this.kmButton.StandardText = this.descriptionKeyBoardButton.StandardText;
        }

        /// <summary>
        /// The keyboard object is shared. Removing the handler before adding it keeps it subscribed
        /// once, even after repeated clicks, because removing a delegate that is not attached does
        /// nothing.
        /// </summary>
        private void descriptionKeyBoardButton_Click(object sender, EventArgs e)
        {
            Session.KeyBoard.myKeyboard.DisplayTitle = this.descriptionLabel.Text;
            Session.KeyBoard.myKeyboard.Value = this.descriptionTextBox.Text;
            Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.DescriptionResponseCasted);
            Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(this.DescriptionResponseCasted);
            Session.KeyBoard.Show();
        }

        /// <summary>
        /// Detaches itself after use, so later keyboard replies meant for other fields do not
        /// overwrite the description.
        /// </summary>
        private void DescriptionResponseCasted(object source)
        {
            this.descriptionTextBox.Text = source.ToString();
            Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.DescriptionResponseCasted);
            Session.KeyBoard.Hide();
        }

        private void kmKeyBoardButton_Click(object sender, EventArgs e)
        {
            Session.KeyBoard.myKeyboard.DisplayTitle = this.kmLabel.Text;
            Session.KeyBoard.myKeyboard.Value = this.kmNumericBox.Text;
            Session.KeyBoard.myKeyboard.SetSubProfile("Numpad");
            Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.KMResponseCasted);
            Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(this.KMResponseCasted);
            Session.KeyBoard.Show();
        }

        /// <summary>
        /// If the reply does not parse as a whole number, for example "12a" or "1.5", nothing
        /// changes. The handler stays attached and the keyboard stays shown, so another reply can
        /// be given.
        /// </summary>
        private void KMResponseCasted(object source)
        {
            long value = 0;
            try
            {
                value = long.Parse(source.ToString());
            }
            catch
            {
                return;
            }
            this.kmNumericBox.Value = value;
            Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(this.KMResponseCasted);
            Session.KeyBoard.Hide();
        }

        private void amountKeyBoardButton_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(x, 0) below moves x to the front, so the last call leaves kmButton
        /// frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new TControl.Label();
            this.descriptionTextBox = new TControl.TextBox();
            this.kmLabel = new TControl.Label();
            this.lastRefreshLabel = new TControl.Label();
            this.kmNumericBox = new TControl.NumericBox();
            this.descriptionKeyBoardButton = new DrameNex.Button();
            this.kmButton = new DrameNex.Button();
            this.SuspendLayout();
            // descriptionLabel
            this.descriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.descriptionLabel.Location = new System.Drawing.Point(10, 56);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(156, 28);
            this.descriptionLabel.Text = "label1";
            // descriptionTextBox
            this.descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.descriptionTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.descriptionTextBox.Location = new System.Drawing.Point(10, 85);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(185, 28);
            this.descriptionTextBox.TabIndex = 3;
            // kmLabel
            this.kmLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.kmLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmLabel.Location = new System.Drawing.Point(10, 114);
            this.kmLabel.Name = "kmLabel";
            this.kmLabel.Size = new System.Drawing.Size(156, 28);
            this.kmLabel.Text = "label1";
            // lastRefreshLabel
            this.lastRefreshLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lastRefreshLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lastRefreshLabel.Location = new System.Drawing.Point(10, 177);
            this.lastRefreshLabel.Name = "lastRefreshLabel";
            this.lastRefreshLabel.Size = new System.Drawing.Size(227, 40);
            this.lastRefreshLabel.Text = "label1";
            // kmNumericBox
            this.kmNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.kmNumericBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmNumericBox.Location = new System.Drawing.Point(10, 143);
            this.kmNumericBox.Name = "kmNumericBox";
            this.kmNumericBox.Size = new System.Drawing.Size(185, 28);
            this.kmNumericBox.TabIndex = 13;
            // descriptionKeyBoardButton
            this.descriptionKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.descriptionKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.descriptionKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.descriptionKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.descriptionKeyBoardButton.GradientStart = 20;
            this.descriptionKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.descriptionKeyBoardButton.Location = new System.Drawing.Point(196, 85);
            this.descriptionKeyBoardButton.Name = "descriptionKeyBoardButton";
            this.descriptionKeyBoardButton.Size = new System.Drawing.Size(41, 28);
            this.descriptionKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.descriptionKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.descriptionKeyBoardButton.StandardText = "Key";
            this.descriptionKeyBoardButton.TabIndex = 51;
            this.descriptionKeyBoardButton.UseBorderColor = true;
            this.descriptionKeyBoardButton.UseGradient = true;
            this.descriptionKeyBoardButton.Click += new System.EventHandler(this.descriptionKeyBoardButton_Click);
            // kmButton
            this.kmButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kmButton.BorderColor = System.Drawing.Color.Silver;
            this.kmButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmButton.GradientEndColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.kmButton.GradientStart = 20;
            this.kmButton.GradientStartColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.kmButton.Location = new System.Drawing.Point(196, 143);
            this.kmButton.Name = "kmButton";
            this.kmButton.Size = new System.Drawing.Size(41, 28);
            this.kmButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.kmButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.kmButton.StandardText = "Key";
            this.kmButton.TabIndex = 52;
            this.kmButton.UseBorderColor = true;
            this.kmButton.UseGradient = true;
            this.kmButton.Click += new System.EventHandler(this.kmKeyBoardButton_Click);
            // Auto
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.kmButton);
            this.Controls.Add(this.descriptionKeyBoardButton);
            this.Controls.Add(this.kmNumericBox);
            this.Controls.Add(this.lastRefreshLabel);
            this.Controls.Add(this.kmLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.descriptionTextBox);
            this.Name = "Auto";
            this.Controls.SetChildIndex(this.descriptionTextBox, 0);
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.kmLabel, 0);
            this.Controls.SetChildIndex(this.lastRefreshLabel, 0);
            this.Controls.SetChildIndex(this.kmNumericBox, 0);
            this.Controls.SetChildIndex(this.descriptionKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.kmButton, 0);
            this.ResumeLayout(false);
        }
    }
}
