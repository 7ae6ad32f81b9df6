/*
 * Edit form for one spare-part row. The description box is filled from the row and can be typed
 * into or set from the shared on-screen keyboard. When the right menu is pressed, the text is
 * written back to the row and saved. Saving raises CastRefresh with the row and then closes the
 * form through LeftMenu.
 */
namespace AutoExpense.Detail
{
    using System;
    using System.Windows.Forms;

    using DalvoTra;
    using TControl;
    using ElveVio;


    public partial class SparePart : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// Runtime setup only happens when IsRuntime is true. The row must be assigned before
        /// PerformTranslation, which reads its RowState and Description.
        /// </summary>
        public SparePart(DalvoTra.Tables.SparePart.SparePartRow sparePartRow)
        { 
            InitializeComponent();
            if (Helper.Shortcut.Data.IsRuntime)
            {
                this.SparePartRow = sparePartRow;
                PerformTranslation();
            }
        }

        private DalvoTra.Tables.SparePart.SparePartRow sparePartRow; 
        /// <summary>
        /// Setting the row also refreshes the text box, and a null row empties it.
        /// </summary>
        public DalvoTra.Tables.SparePart.SparePartRow SparePartRow
        {
            set 
            {
                sparePartRow = value;
                if (value == null) { descriptionTextBox.Text = string.Empty; return; }
                               
                descriptionTextBox.Text = value.Description;
            }
            get { return sparePartRow; }
        }

        #region PUBLIC INTERFAVE DEFINITION 
        
        public void LeftMenu()
        {
            // A new spare part left unsaved is dropped from the table's rows, so a later Save does
            // not insert it.
            if (sparePartRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
                Helper.Shortcut.Data.Database.Tables.SparePart.Rows.Remove(sparePartRow);
            this.CastClose(this);
        }

        /// <summary>
        /// An empty description sets an error on the box and keeps the form open. Otherwise the
        /// text goes into the row, the table is saved, the caller is told via CastRefresh and the
        /// form closes.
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
            
            sparePartRow.Description = descriptionTextBox.Text; 
            
            Helper.Shortcut.Data.Database.Tables.SparePart.Save(); 
            
            this.CastRefresh(sparePartRow);

            LeftMenu();
            Cursor.Current = Cursors.Default;
        }

        #endregion

        
        public void PerformTranslation()
        {
            if (!Helper.Shortcut.Data.IsRuntime) { return; }

            // A new row gets a generic title, while an existing one shows its description after
            // Detail and a colon.
            if (sparePartRow.RowState == DalvoTra.Tables.RowItem.eRowState.New)
            {
                this.Text = string.Format("{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"),
                                                     Helper.Shortcut.Data.Database.Tables.Translation.Translate("SparePart"));
            }
            else
            {
                this.Text = string.Format("{0}: {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"),
                                                      this.sparePartRow.Description);
            }

            descriptionLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("SparePart");
 
            descriptionKeyBoardButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key"); 
        }

        /// <summary>
        /// The keyboard is shared across the session, so this form subscribes to its response only
        /// while the keyboard is shown for this box.
        /// </summary>
        private void descriptionKeyBoardButton_Click(object sender, EventArgs e)
        {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = descriptionLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = descriptionTextBox.Text;
            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(DescriptionResponseCasted);
            Helper.Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(DescriptionResponseCasted);
            Helper.Session.KeyBoard.Show(); 
        }
         
        private void DescriptionResponseCasted(object source)
        {
            descriptionTextBox.Text = source.ToString(); 
            // Unsubscribing right away keeps a later keyboard use by another field or form from
            // also updating this box.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(DescriptionResponseCasted);
            Helper.Session.KeyBoard.Hide();
        }

    }

}
