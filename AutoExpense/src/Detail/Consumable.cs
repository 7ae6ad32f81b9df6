/*
 * Edit form for one consumable row, opened from the consumable list. It shows the row's
 * description and lets it be typed or entered on the shared on-screen keyboard. On the right menu
 * it checks the box is not empty, writes the text back, saves the consumable table and raises
 * CastRefresh before closing.
 */
namespace AutoExpense.Detail
{
    using System;
    using System.Windows.Forms;
    
    using TControl;
    using AutoExpense;

    public partial class Consumable : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// Background colour, row and translation are set only when IsRuntime is true. The row
        /// comes first because PerformTranslation reads its RowState and Description.
        /// </summary>
        public Consumable(DalvoTra.Tables.Consumable.ConsumableRow consumableRow)
        { 
            InitializeComponent();
            if (Helper.Shortcut.Data.IsRuntime)
            {
                this.BackColor = Helper.Shortcut.Media.ColorListBack;
                this.ConsumableRow = consumableRow;
                PerformTranslation();
            }
        }

        private DalvoTra.Tables.Consumable.ConsumableRow consumableRow;
        public DalvoTra.Tables.Consumable.ConsumableRow ConsumableRow
        {
            set 
            {
                consumableRow = value;
                // A null row clears the box instead of reading a description.
                if (value == null) { descriptionTextBox.Text = string.Empty; return; }
                descriptionTextBox.Text = value.Description;
            }
            get { return consumableRow; }
        }


        #region PUBLIC INTERFAVE DEFINITION
 
        public void LeftMenu()
        {
            // A new consumable left unsaved is dropped from the table's rows, so a later Save does
            // not insert it.
            if (consumableRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
                Helper.Shortcut.Data.Database.Tables.Consumable.Rows.Remove(consumableRow);
            this.CastClose(this);
        }

        /// <summary>
        /// Validation comes first: an empty box only sets the error and returns, so nothing is
        /// saved. After a save, the list's CastRefresh handler rebuilds the list from the table.
        /// </summary>
        public void RightMenu()
        {
            TControl.ErrorProvider.ClearErrors();

            if (string.IsNullOrEmpty(descriptionTextBox.Text))
            {
                TControl.ErrorProvider.SetError(descriptionTextBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid")); return;
            }

            Cursor.Current = Cursors.WaitCursor;
            this.Focus();
            
            this.descriptionTextBox.Focus();

            ConsumableRow.Description = descriptionTextBox.Text;
             
            Helper.Shortcut.Data.Database.Tables.Consumable.Save();
            
            this.CastRefresh(consumableRow);
            LeftMenu();
            Cursor.Current = Cursors.Default;
        }

        #endregion


        public void PerformTranslation()
        {
            if (!Helper.Shortcut.Data.IsRuntime) { return; }

            // New rows get a generic title, while saved ones show Detail followed by a colon and
            // their description.
            if (consumableRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
            {
                this.Text = string.Format("{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"),
                                                     Helper.Shortcut.Data.Database.Tables.Translation.Translate("Consumable"));
            }
            else
            {
                this.Text = string.Format("{0}: {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"),
                                                      this.consumableRow.Description);
            }

            descriptionLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Consumable");

            consumableKeyBoardButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
        }

        private void KeyBoardButton_Click(object sender, EventArgs e)
        {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = this.descriptionLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = this.descriptionTextBox.Text;
            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            // The handler is detached before it is attached to the shared session keyboard, so
            // repeated taps keep one subscription, and removed in ResponseCasted once a value
            // arrives.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(ResponseCasted);
            Helper.Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(ResponseCasted);
            Helper.Session.KeyBoard.Show();  
        }
         
        private void ResponseCasted(object source)
        {
            descriptionTextBox.Text = source.ToString(); 
            // Removing the handler here stops the shared keyboard from writing into this box on
            // its next, unrelated use.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(ResponseCasted);
            Helper.Session.KeyBoard.Hide();
        }
    }

}
