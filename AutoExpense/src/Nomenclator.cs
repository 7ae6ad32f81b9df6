/*
 * The nomenclature menu that Main opens: one item per list (vehicles, drivers, operators,
 * suppliers, consumables, spare parts). Each item opens its list with Exit on the left soft key
 * and Menu on the right, and passes on this menu's open and close handlers.
 */
using System;
using AutoExpense.Helper;
using TControl;
using ElveVio;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

namespace AutoExpense
{
    public partial class Nomenclator : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// Outside runtime the items keep the fixed text and the null images that
        /// InitializeComponent sets, because Shortcut.Media and the translation table are only
        /// touched when IsRuntime is true.
        /// </summary>
        public Nomenclator()
        {
            InitializeComponent();
            if ( Shortcut.Data.IsRuntime )
            {
                PerformDesign();
                PerformTranslation();
            }
        }

        /// <summary>
        /// Each image key is the same word as the designer text of its item, and the form
        /// background takes the list background colour.
        /// </summary>
        private void PerformDesign ()
        {
            this.BackColor = Shortcut.Media.ColorListBack;
            this.autoMenuItem.MenuImage = Shortcut.Media.Image( "Auto" );
            this.driverMenuItem.MenuImage = Shortcut.Media.Image( "Driver" );
            this.operatorMenuItem.MenuImage = Shortcut.Media.Image( "Operator" );
            this.supplierMenuItem.MenuImage = Shortcut.Media.Image( "Supplier" );
            this.consumableMenuItem.MenuImage = Shortcut.Media.Image( "Consumable" );
            this.sparePartMenuItem.MenuImage = Shortcut.Media.Image( "SparePart" );
        }

        #region Private Method

        /// <summary>
        /// Each item handler picks only the list form type; OpenList does all of the work of
        /// building, labelling and showing the list.
        /// </summary>
        private void autoMenuItem_Click ( object sender , EventArgs e ) { OpenList<List.Auto>(); }

        private void driverMenuItem_Click ( object sender , EventArgs e ) { OpenList<List.Driver>(); }

        private void operatorMenuItem_Click ( object sender , EventArgs e ) { OpenList<List.Operator>(); }

        private void supplierMenuItem_Click ( object sender , EventArgs e ) { OpenList<List.Supplier>(); }

        private void consumableMenuItem_Click ( object sender , EventArgs e ) { OpenList<List.Consumable>(); }

        private void sparePartMenuItem_Click ( object sender , EventArgs e ) { OpenList<List.SparePart>(); }

        /// <summary>
        /// The new() constraint lets any DefaultForm with a parameterless constructor be opened,
        /// and the wait cursor stays on while the list is built and handed on.
        /// </summary>
        private void OpenList<T> () where T : DefaultForm, new()
        {
            Cursor.Current = Cursors.WaitCursor;
            DefaultForm list = new T();
            list.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate( "Exit" );
            list.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate( "Menu" );
            // The list's close and open requests are routed to this form's own handlers, so forms
            // that the list opens or closes reach the same receiver that this menu uses.
            list.CastClose += this.CastClose;
            list.CastOpen += this.CastOpen;
            // The new list is opened through the same path as any other form, and the cursor goes
            // back to default only after that call returns.
            this.CastOpen( list );
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Public Method

        /// <summary>
        /// The left soft key closes the menu by passing the form itself to CastClose; the right key
        /// is given no action.
        /// </summary>
        public void LeftMenu ()
        {
            this.CastClose( this );
        }

        public void RightMenu () { }

        /// <summary>
        /// The IsRuntime check is repeated here because, being public, this can also be called from
        /// outside the constructor.
        /// </summary>
        public void PerformTranslation ()
        {
            if ( !Shortcut.Data.IsRuntime )
                return;

            // The translation keys are the same words as the image keys, so one key per item
            // supplies both its text and its picture.
            this.Text = Shortcut.Data.Database.Tables.Translation.Translate( "Nomenclator" );
            this.autoMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Auto" );
            this.driverMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Driver" );
            this.operatorMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Operator" );
            this.supplierMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Supplier" );
            this.consumableMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "Consumable" );
            this.sparePartMenuItem.MenuText = Shortcut.Data.Database.Tables.Translation.Translate( "SparePart" );
        }
        #endregion
    }
}
