/*
 * Form with a multiline description box, an "Is done" check box and two captioned buttons, whose
 * captions are translated at runtime. Clicking the key button loads the description into the
 * shared Session.KeyBoard and subscribes to its CastResponse event. The reply is copied back into
 * the text box, then the handler unsubscribes and hides the keyboard.
 */
using System;
using System.Windows.Forms;
using AutoExpense.Helper;
using static AutoExpense.Helper.Shortcut;
using DrameNex.Keyboard;

namespace AutoExpense.Service
{
    public partial class DetailExt : TControl.DefaultForm, TControl.InterfaceForm
    {
        public DetailExt()
        {
            InitializeComponent();

            // Captions are translated only when Data.IsRuntime holds; otherwise the designer texts
            // stay.
            if (Data.IsRuntime)
            {
                PerformTranslation();
            }
        }

        public void LeftMenu()
        {
        }

        public void RightMenu()
        {
            CastRefresh(this);
            CastClose(this);
        }

        public void PerformTranslation()
        {
            this.Text = String.Format("{0}: {1}", Data.Database.Tables.Translation.Translate("Page"), Data.Database.Tables.Translation.Translate("Service"));

            consumableImageButton.StandardText = Data.Database.Tables.Translation.Translate("Consumable");
            sparePartImageButton.StandardText = Data.Database.Tables.Translation.Translate("SparePart");

            commentKeyBoardButton.StandardText = Data.Database.Tables.Translation.Translate("Key");
        }

        private void commentHandKeyBoardButton_Click(object sender, EventArgs e)
        {
            Session.KeyBoard.myKeyboard.DisplayTitle = Data.Database.Tables.Translation.Translate("Comment");
            Session.KeyBoard.myKeyboard.Value = descriptionTextBox.Text;
            Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            // Removing before adding keeps exactly one subscription on repeated clicks, because
            // delegates for the same method and instance compare equal.
            Session.KeyBoard.myKeyboard.CastResponse -= (new DrameNex.dvGeneralEvent(DescriptionResponseCasted));
            Session.KeyBoard.myKeyboard.CastResponse += (new DrameNex.dvGeneralEvent(DescriptionResponseCasted));
            Session.KeyBoard.Show();
        }

        private void DescriptionResponseCasted(object source)
        {
            this.descriptionTextBox.Text = source.ToString();
            // Unsubscribing stops later replies from the shared keyboard from overwriting this
            // box.
            Session.KeyBoard.myKeyboard.CastResponse -= (new DrameNex.dvGeneralEvent(DescriptionResponseCasted));
            Session.KeyBoard.Hide();
        }
    }
}
