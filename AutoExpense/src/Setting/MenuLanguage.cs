/*
 * Language settings form. A combo box lists the available languages, and picking one makes it the
 * current language and reloads its translations. Two entries open the translation editor for the
 * selected language or clone it under a new name. The open and close callbacks set on this form
 * are copied to the combo box, so windows it opens reach the same host. Cloning asks for a name in
 * a message; the answer returns to CloneLanguageResponse, which clones the language and then
 * refills the combo box through SetAndLinkData.
 */
using System;
using AutoExpense.Helper;
using TControl;
using ElveVio;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

namespace AutoExpense.Setting
{
    public partial class MenuLanguage : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// Raised with this form after the language changes, so its subscribers can apply the new
        /// translations.
        /// </summary>
        public dvGeneralEvent CastTranslation;

        public MenuLanguage () 
        {
            InitializeComponent();
            if ( Shortcut.Data.IsRuntime )
            {
                PerformDesign();
                PerformTranslation();
                SetAndLinkData();
            }
        }

        /// <summary>
        /// Hides the base property so that setting it also reaches the combo box; this only applies
        /// when the caller's variable is typed as MenuLanguage, since a base-typed reference uses
        /// the base property.
        /// </summary>
        public new dvGeneralEvent CastOpen 
        {
            get { return base.CastOpen; }
            set 
            {
                base.CastOpen = value;
                languageComboBox.CastOpen = value;
            }
        }

        /// <summary>
        /// Same forwarding as CastOpen, for the close callback.
        /// </summary>
        public new dvGeneralEvent CastClose 
        {
            get { return base.CastClose; }
            set 
            {
                base.CastClose = value;
                languageComboBox.CastClose = value;
            }
        }

        private void PerformDesign ()
        {
            this.translationMenuItem.MenuImage = Shortcut.Media.Image( "List" );
            this.newLanguageMenuItem.MenuImage = Shortcut.Media.Image( "New" );
            this.languageComboBox.Image = Shortcut.Media.Image( "Down" );
        }

        private void SetAndLinkData ()
        {
            if ( !Shortcut.Data.IsRuntime )
                return;

            // Fills the combo box from the translation table; running again after a clone picks up
            // the new language.
            this.languageComboBox.ComboItems = Shortcut.Data.Database.Tables.Translation.GetLanguagesAsComboItems;
            // The handler is subscribed before SetItemByValue, so selecting the current language
            // here may raise LanguageSelected and reload translations during construction. It is
            // removed first, so a repeat call after a clone keeps a single subscription.
            this.languageComboBox.CastItemSelected -= LanguageSelected;
            this.languageComboBox.CastItemSelected += LanguageSelected;
            this.languageComboBox.SetItemByValue( Shortcut.Data.Language );
        }

        public void LeftMenu ()
        {
            this.CastClose( this );
        }

        public void RightMenu () { }

        public void PerformTranslation ()
        {
            if ( !Shortcut.Data.IsRuntime )
                return;

            this.Text = Shortcut.Data.Database.Tables.Translation.Translate( "Language" );
            this.translationMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Translation" );
            this.newLanguageMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "NewLanguage" );
        }

        #region Private Method

        private void translationMenuItem_Click ( object sender , EventArgs e )
        {
            // The editor needs a language, so without a selection the click does nothing.
            if ( this.languageComboBox.SelectedItem == null )
                return;

            Cursor.Current = Cursors.WaitCursor;
            // The selected item's value is passed as text to the translation editor.
            Translation translation = new Translation( this.languageComboBox.SelectedItem.Value.ToString() );
            translation.CastClose += this.CastClose;
            translation.CastOpen += this.CastOpen;
            translation.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate( "Exit" );
            translation.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate( "Menu" );
            this.CastOpen( translation );
            Cursor.Current = Cursors.Default;
        }

        private void newLanguageMenuItem_Click ( object sender , EventArgs e )
        {
            if ( this.languageComboBox.SelectedItem == null )
            {
                MessageInput message = new MessageInput ( Shortcut.Data.Database.Tables.Translation.Translate( "Attention" ),
                    string.Format( "{0} {1}" , Shortcut.Data.Database.Tables.Translation.Translate( "YouHaventSelectItem" ) ,
                    Shortcut.Data.Database.Tables.Translation.Translate( "Language" ) ) , MessageInput.eTypeMessage.Warning );
                message.CustomMenu.Right = "OK";
                message.CastClose = this.CastClose;
                this.CastOpen( message );
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // This message answers through CastRefresh with an object array, which
            // CloneLanguageResponse reads as the response and a name string.
            MessageInput messageClone = new MessageInput ( Shortcut.Data.Database.Tables.Translation.Translate( "Confirmation" ) , Shortcut.Data.Database.Tables.Translation.Translate( "CloneLanguage" ) ,
                string.Empty , MessageInput.eTypeMessage.Information );
            messageClone.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate( "Cancel" );
            messageClone.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate( "OK" );
            messageClone.CastClose += this.CastClose;
            messageClone.CastRefresh += this.CloneLanguageResponse;
            this.CastOpen( messageClone );
            Cursor.Current = Cursors.Default;
        }

        private void CloneLanguageResponse ( object source )
        {
            // Element 0 is the button pressed, Left being Cancel; element 1 is the new language
            // name, and an empty or null name only brings up a warning.
            MessageInput.eResponse response = ( MessageInput.eResponse )( ( object[] )source )[ 0 ];
            if ( response == MessageInput.eResponse.Left )
                return;

            string cloneLanguage = ( string )( ( object[] )source )[ 1 ];
            if ( string.IsNullOrEmpty( cloneLanguage ) )
            {
                MessageInput message = new MessageInput ( Shortcut.Data.Database.Tables.Translation.Translate( "Attention" ),
                    string.Format( "{0} {1}" , Shortcut.Data.Database.Tables.Translation.Translate( "YouHaventSpecifyValue" ) ,
                    Shortcut.Data.Database.Tables.Translation.Translate( "Language" ) ) , MessageInput.eTypeMessage.Warning );
                message.CustomMenu.Right = "OK";
                message.CastClose = this.CastClose;
                this.CastOpen( message );
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // The selected item's title is the source language and the entered text is the new
            // one; SetAndLinkData then reloads the combo items and reselects the current language.
            Shortcut.Data.Database.Tables.Translation.CloneLanguage( this.languageComboBox.SelectedItem.Title , cloneLanguage );
            SetAndLinkData();
            Cursor.Current = Cursors.Default;
        }

        private void LanguageSelected ( object source )
        {
            // A null value from the combo box changes nothing.
            if ( source == null )
                return;

            Cursor.Current = Cursors.WaitCursor;
            // Order matters: the shared language is set first, its translations are loaded next,
            // and only then is CastTranslation raised.
            Shortcut.Data.Language = (string)source;
            Shortcut.Data.Database.Tables.Translation.GetDataByLanguage( Shortcut.Data.Language );
            this.CastTranslation( this );
            Cursor.Current = Cursors.Default;
        }
        #endregion
    }
}
