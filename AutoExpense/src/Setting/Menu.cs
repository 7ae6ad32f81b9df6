/*
 * Settings menu form with two entries: one opens the language menu, the other the conversion form.
 * Each click builds the sub-form, sets its soft-key labels, hands it this form's callbacks and
 * passes it to CastOpen. The left soft key closes this form through CastClose, and the right one
 * does nothing.
 */
using System;
using AutoExpense.Helper;
using TControl;
using ElveVio;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

namespace AutoExpense.Setting
{
    public partial class Menu : DefaultForm, InterfaceForm
    {
        public Menu()
        {
            InitializeComponent();
            // At design time the images and captions stay as set in InitializeComponent.
            if ( Shortcut.Data.IsRuntime )
            {
                PerformDesign();
                PerformTranslation();
            }
        }

        private void PerformDesign ()
        {
            this.languageEntryMenuItem.MenuImage = Shortcut.Media.Image( "Language" );
            this.convertMenuItem.MenuImage = Shortcut.Media.Image( "Setting" );
        }

        #region Private Method

        private void languageEntryMenuItem_Click ( object sender , EventArgs e )
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuLanguage menuLanguage = new MenuLanguage();
            menuLanguage.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate( "Exit" );
            // The right key label stays empty, matching MenuLanguage's RightMenu, which does
            // nothing.
            menuLanguage.CustomMenu.Right = string.Empty;
            menuLanguage.CastClose += this.CastClose;
            // Because menuLanguage is typed as MenuLanguage, these += go through its own CastClose
            // and CastOpen properties, which also pass the callbacks to its language combo box.
            menuLanguage.CastOpen += this.CastOpen;

            this.CastOpen( menuLanguage );
            Cursor.Current = Cursors.Default;
        }

        private void formatMenuItem_Click ( object sender , EventArgs e )
        {
            Cursor.Current = Cursors.WaitCursor;
            MenuConvert menuConvert = new MenuConvert();
            menuConvert.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate( "Cancel" );
            menuConvert.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate( "OK" );
            menuConvert.CastClose += this.CastClose;
            this.CastOpen( menuConvert );
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Public Method

        public void LeftMenu ()
        {
            this.CastClose( this );
        }

        public void RightMenu () { }

        public void PerformTranslation ()
        {
            if ( !Shortcut.Data.IsRuntime )
                return;

            this.Text = Shortcut.Data.Database.Tables.Translation.Translate( "Settings" );
            this.languageEntryMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Language" );
            this.convertMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Convert" );
        }
        #endregion
    }
}
