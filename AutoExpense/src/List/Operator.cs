/*
 * Shows every operator row as a list sorted by first name and lets the user add, edit or delete
 * operators. SetDataOperator rebuilds the whole list from the table each time it runs. Clicking an
 * item, or choosing Edit in the supplementary menu, passes the selected operator ID to
 * EditOperator, which opens the detail form; that form's refresh callback rebuilds the list.
 * Deletion goes through a confirmation message whose answer arrives in OperatorDeleteConfirmation,
 * which deletes the row and rebuilds the list. Dispose removes both event subscriptions that the
 * constructor makes.
 */
using System;
using System.Drawing;
using System.Linq;
using AutoExpense.Detail;
using AutoExpense.Helper;
using TControl;
using static DalvoTra.Tables.Operator;
using ElveVio;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

namespace AutoExpense.List
{
    public partial class Operator : DefaultList
    {
        /// <summary>
        /// Image loaded in SetDataOperator and shared by every operator item; it is reloaded on
        /// each rebuild.
        /// </summary>
        private Image operatorImage;

        public Operator ()
        {
            InitializeComponent();
            // Outside runtime, as when the designer creates the control, only the layout from
            // InitializeComponent is applied and no data or events are touched.
            if ( Shortcut.Data.IsRuntime )
            {
                this.Text = string.Format( "{0} {1}" , Shortcut.Data.Database.Tables.Translation.Translate( "List" ) , Shortcut.Data.Database.Tables.Translation.Translate( "Operator" ) );
                this.BackColor = Shortcut.Media.ColorListBack;
                this.SetDataOperator();
                CastSupplimentarMenu += this.MenuEventCasted;
                this.listControl.SelectedItemClicked += this.listControlSelectedItemClicked;
            }
        }

        #region Private Method

        private void SetDataOperator ()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.listControl.Clear();
            // Row height scales with the control height using integer division: a height of 320
            // gives 320 / 8 + 10 = 50.
            this.listControl.ItemHeight = this.Bounds.Height / 8 + 10;
            this.operatorImage = Shortcut.Media.Image( "Operator" );
            var rows = from ops in Shortcut.Data.Database.Tables.Operator.Rows orderby ops.FirstName select ops;
            foreach ( OperatorRow operators in rows )
            {
                this.listControl.AddItem( string.Format( "{0} {1}" , operators.FirstName , operators.LastName ) , operators.Account , this.operatorImage , operators.IDOperator );
                operators.ListAttached = true;
            }
            // The total line uses Rows.Count of the table and is added without an operator ID,
            // followed by an empty spacer item.
            this.listControl.AddItem( string.Format( "{0} {1}: {2}" , Shortcut.Data.Database.Tables.Translation.Translate( "Total" ) , Shortcut.Data.Database.Tables.Translation.Translate( "Records" ) , Shortcut.Data.Database.Tables.Operator.Rows.Count ) , string.Empty , Shortcut.Media.ColorListTotal );
            this.listControl.AddItem( string.Empty , string.Empty , null );
            Cursor.Current = Cursors.Default;
        }

        private void EditOperator ( long idOperator )
        {
            OperatorRow opRow = null;
            // Any ID of zero or less, such as the -1 sent by the New menu entry, creates a fresh
            // row instead of looking one up.
            if ( idOperator > 0 )
            {
                opRow = Shortcut.Data.Database.Tables.Operator.FindByID( idOperator );
            }
            else
            {
                opRow = Shortcut.Data.Database.Tables.Operator.NewOperatorRow();
            }

            AutoExpense.Detail.Operator operatorForm = new AutoExpense.Detail.Operator( opRow );
            operatorForm.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate( "Cancel" );
            operatorForm.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate( "Save" );
            // The detail form reuses this list's open and close callbacks, so windows it opens go
            // through the same host, and raising its CastRefresh rebuilds this list.
            operatorForm.CastClose += this.CastClose;
            operatorForm.CastOpen += this.CastOpen;
            operatorForm.CastRefresh += this.RefreshOperatorRow;
            this.CastOpen( operatorForm );
        }

        private void DeleteOperator ()
        {
            // Without a selected item that carries an ID, only a warning is shown and nothing is
            // deleted.
            if ( this.listControl.SelectedItem == null || this.listControl.SelectedItem.Value == null )
            {
                MessageInput msgOpen = new MessageInput ( Shortcut.Data.Database.Tables.Translation.Translate( "Warning" ) , Shortcut.Data.Database.Tables.Translation.Translate( "YouHaventSpecifyValue" ) , MessageInput.eTypeMessage.Warning );
                msgOpen.CustomMenu.Right = "OK";
                msgOpen.CastClose += this.CastClose;
                this.CastOpen( msgOpen );
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            MessageInput message = new MessageInput ( Shortcut.Data.Database.Tables.Translation.Translate( "Confirmation" ) , string.Format( Shortcut.Data.Database.Tables.Translation.Translate( "ConfirmDeleteWithInheritedData" ) , this.listControl.SelectedItem.Title ) , MessageInput.eTypeMessage.Information );
            message.CustomMenu.Left = Shortcut.Data.Database.Tables.Translation.Translate( "Cancel" );
            message.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate( "OK" );
            message.CastClose += this.CastClose;
            // The list is only changed once the user answers; the answer reaches
            // OperatorDeleteConfirmation through CastRefresh.
            message.CastRefresh += this.OperatorDeleteConfirmation;
            this.CastOpen( message );
            Cursor.Current = Cursors.Default;
        }

        private void OperatorDeleteConfirmation ( object source )
        {
            MessageInput.eResponse responsevalue = ( MessageInput.eResponse )source;
            // Left is the button labelled Cancel in DeleteOperator; any other response goes on to
            // delete.
            if ( responsevalue == MessageInput.eResponse.Left )
                return;
            Cursor.Current = Cursors.WaitCursor;
            // Uses the item still selected when the prompt was opened. The list is rebuilt
            // even when no matching row exists.
            OperatorRow opRow = Shortcut.Data.Database.Tables.Operator.FindByID( ( long )this.listControl.SelectedItem.Value );
            if ( opRow != null )
            {
                Shortcut.Data.Database.Tables.Operator.Delete( opRow );
            }
            this.SetDataOperator();
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Explicite Event Handler

        private void listControlSelectedItemClicked ( object sender , EventArgs e )
        {
            // Clicks with no selection, or on an item whose Value is null, are ignored.
            if ( this.listControl.SelectedItem == null || this.listControl.SelectedItem.Value == null )
                return;
            this.EditOperator( ( long )this.listControl.SelectedItem.Value );
        }

        private void RefreshOperatorRow ( object source )
        {
            this.SetDataOperator();
        }

        private void MenuEventCasted ( object source )
        {
            // The supplementary menu sends its choice as an eSuplimentMenu value boxed in source;
            // other values fall through to default and do nothing.
            eSuplimentMenu id = ( eSuplimentMenu )source;
            switch ( id )
            {
                //Add New
                case eSuplimentMenu.New:
                    this.EditOperator( -1 );
                    break;
                //Edit
                case eSuplimentMenu.Edit:
                    if ( this.listControl.SelectedItem != null && this.listControl.SelectedItem.Value != null )
                        this.EditOperator( ( long )this.listControl.SelectedItem.Value );
                    break;
                //Delete
                case eSuplimentMenu.Delete:
                    this.DeleteOperator();
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
