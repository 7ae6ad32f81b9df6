/*
 * Edit form for one driver row: it shows the first and last name, lets each be typed or entered on
 * the shared session keyboard, and on the right key validates, saves and closes. Row values reach
 * the text boxes only through the DriverRow setter, and go back into the row only in RightMenu
 * after both names pass validation. After the driver table is saved, the row becomes the current
 * driver if none was set, CastRefresh is raised and LeftMenu closes the form.
 */
using System;
using System.Windows.Forms;
using DalvoTra.Tables;

namespace AutoExpense.Detail
{
    public partial class Driver : TControl.DefaultForm, TControl.InterfaceForm
    {
        #region Field
        private DalvoTra.Tables.Driver.DriverRow driverRow;
        #endregion

        #region Constructor
        /// <summary>
        /// The row is assigned before PerformTranslation because the caption reads its RowState and
        /// names; in the designer neither step runs.
        /// </summary>
        public Driver(DalvoTra.Tables.Driver.DriverRow driverRow)
        {
            InitializeComponent();

            if (Helper.Shortcut.Data.IsRuntime)
            {
                this.DriverRow = driverRow;
                PerformTranslation();
            }
        }

        public DalvoTra.Tables.Driver.DriverRow DriverRow
        {
            get
            {
                return driverRow;
            }
            // Copies the names into the boxes, so a null row throws here; the row itself is not
            // changed.
            set
            {
                driverRow = value;
                firstNameTextBox.Text = value.FirstName;
                lastNameTextBox.Text = value.LastName;
            }
        }
        #endregion

        #region InterfaceForm Members
        public void LeftMenu()
        {
            // A new driver left unsaved is dropped from the table's rows, so a later Save does not
            // insert it.
            if (driverRow.RowState == RowItem.eRowState.New)
                Helper.Shortcut.Data.Database.Tables.Driver.Rows.Remove(driverRow);
            CastClose(this);
        }

        public void RightMenu()
        {
            TControl.ErrorProvider.ClearErrors();
            // Both checks always run, so an empty first name and an empty last name are marked
            // together in one pass.
            bool IsValid = true;
            if (string.IsNullOrEmpty(firstNameTextBox.Text))
            {
                IsValid = false;
                TControl.ErrorProvider.SetError(firstNameTextBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }

            if ((string.IsNullOrEmpty(lastNameTextBox.Text)))
            {
                IsValid = false;
                TControl.ErrorProvider.SetError(lastNameTextBox, Helper.Shortcut.Data.Database.Tables.Translation.Translate("DataNonValid"));
            }

            // On any empty name the row is left untouched and the form stays open.
            if (!IsValid)
            {
                return;
            }

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            driverRow.FirstName = firstNameTextBox.Text;
            driverRow.LastName = lastNameTextBox.Text;
           
            Helper.Shortcut.Data.Database.Tables.Driver.Save();

            // The first driver saved becomes the current one only when none is selected; an
            // existing selection is kept.
            if (Helper.Shortcut.Data.Driver == null)
            {
                Helper.Shortcut.Data.Driver = this.DriverRow;
            }

            // Raised after Save and before closing, so the listener sees the stored names.
            CastRefresh(this.DriverRow);
            LeftMenu();
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        public void PerformTranslation()
        {
            if (!Helper.Shortcut.Data.IsRuntime)
            {
                return;
            }

            // Caption
            if (driverRow.RowState == RowItem.eRowState.New)
            {
                this.Text = string.Format("{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Driver"));
            }
            else
            {
                // A saved row's caption shows Detail, a colon, then first and last name separated
                // by a space.
                this.Text = string.Format("{0}: {1} {2}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Detail"), driverRow.FirstName, driverRow.LastName);
            }

            // Labels
            firstNameLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("FirstName"); ;
            lastNameLabel.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("LastName");

            firstNameKeyBoardButton.StandardText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Key");
            // Both keyboard buttons share one translated caption.
            lastNameKeyBoardButton.StandardText = firstNameKeyBoardButton.StandardText;
        }
        #endregion

        #region KeyBoard
        void firstNameKeyBoardButton_Click(object sender, EventArgs e)
        {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = firstNameLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = firstNameTextBox.Text;

            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            // Detaching before attaching keeps a single subscription on the shared keyboard even
            // after repeated taps.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= FirstNameResponseCasted;
            Helper.Session.KeyBoard.myKeyboard.CastResponse += FirstNameResponseCasted;
            Helper.Session.KeyBoard.Show();
        }

        /// <summary>
        /// Any text is accepted, including an empty one; the handler then detaches so the
        /// keyboard's next use does not write into this box.
        /// </summary>
        void FirstNameResponseCasted(object source)
        {
            firstNameTextBox.Text = source.ToString();

            Helper.Session.KeyBoard.myKeyboard.CastResponse -= FirstNameResponseCasted;
            Helper.Session.KeyBoard.Hide();
        }

        void lastNameKeyBoardButton_Click(object sender, EventArgs e)
        {
            Helper.Session.KeyBoard.myKeyboard.DisplayTitle = lastNameLabel.Text;
            Helper.Session.KeyBoard.myKeyboard.Value = lastNameTextBox.Text;

            Helper.Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            // Same one-subscription pattern as the first name, with its own handler so the
            // response lands in the last-name box.
            Helper.Session.KeyBoard.myKeyboard.CastResponse -= LastNameResponseCasted;
            Helper.Session.KeyBoard.myKeyboard.CastResponse += LastNameResponseCasted;
            Helper.Session.KeyBoard.Show();
        }

        void LastNameResponseCasted(object source)
        {
            lastNameTextBox.Text = source.ToString();

            Helper.Session.KeyBoard.myKeyboard.CastResponse -= LastNameResponseCasted;
            Helper.Session.KeyBoard.Hide();
        }
        #endregion
    }
}
