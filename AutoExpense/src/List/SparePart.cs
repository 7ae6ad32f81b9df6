/*
 * Lists every spare part by description, followed by a total row and a blank row, and handles add,
 * edit and delete through detail and message forms. The constructor builds the list and subscribes
 * to the supplementary menu and to item clicks; the designer part's Dispose unsubscribes both.
 * Edit and New open a detail form whose refresh event rebuilds the whole list. Delete first shows
 * a confirmation dialog. Only its response, delivered through the dialog's refresh event, removes
 * the row and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AutoExpense.Detail;

namespace AutoExpense.List {
  public partial class SparePart : DefaultList {
    public SparePart() {
      InitializeComponent();

      if ( Helper.Shortcut.Data.IsRuntime ) {
        Text = string.Format( "{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("List"),
                                         Helper.Shortcut.Data.Database.Tables.Translation.Translate("SparePart") );

        this.BackColor = Helper.Shortcut.Media.ColorListBack;
        SetDataSparePart();

        CastSupplimentarMenu += new ElveVio.dvGeneralEvent(MenuEventCasted);
        listControl.SelectedItemClicked += new EventHandler(listControlSelectedItemClicked);

        // This height replaces the one eighth of the height plus 15 that SetDataSparePart, which
        // runs earlier, set; the next refresh sets that again.
        listControl.ItemHeight = this.Bounds.Height / 8;
      }
    }

    #region Data

    /// <summary>
    /// Fetched again on each rebuild and shared by every part row.
    /// </summary>
    System.Drawing.Image imageSparePart;

    private void PrepareList() {
      listControl.ColorDescription = Helper.Shortcut.Media.ColorListDescriptionFore;
      listControl.ColorTitle = Helper.Shortcut.Media.ColorListTitleFore;
      listControl.FontTitle = Helper.Shortcut.Media.FontListTitle;
      listControl.FontDescription = Helper.Shortcut.Media.FontListDescription;
    }

    /// <summary>
    /// Rebuilds the list from scratch so it matches the table. Example: with three parts the list
    /// holds five items: the three parts sorted by description, the total row ending in ': 3', and
    /// the blank row.
    /// </summary>
    void SetDataSparePart() {
      Cursor.Current = Cursors.WaitCursor;
      listControl.Clear();

      listControl.ItemHeight = this.Bounds.Height / 8 + 15;

      imageSparePart = Helper.Shortcut.Media.Image("SparePart");
      foreach ( DalvoTra.Tables.SparePart.SparePartRow sparepart in Helper.Shortcut.Data.Database.Tables.SparePart.Rows.OrderBy(spareparts => spareparts.Description) ) {
        // The part's ID becomes the item value. The click, edit and delete handlers cast it back
        // to long to find the row.
        listControl.AddItem(sparepart.Description, null, this.imageSparePart, sparepart.IDSparePart);
        // Sets the row's ListAttached flag for every part shown.
        sparepart.ListAttached = true;
      }

      // Added without a value, so handlers that check for a null value ignore it. The count covers
      // all rows in the table.
      listControl.AddItem( 
                          string.Format("{0} {1}: {2}", 
                                                        Helper.Shortcut.Data.Database.Tables.Translation.Translate("Total"),
                                                        Helper.Shortcut.Data.Database.Tables.Translation.Translate("Records"), 
                                                        Helper.Shortcut.Data.Database.Tables.SparePart.Rows.Count),
                          string.Empty,
                          Helper.Shortcut.Media.ColorListTotal);

      // A trailing empty item, also without a value.
      listControl.AddItem(string.Empty, string.Empty, null);

      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// An ID above zero opens the existing row; zero or less (New passes -1) gets a fresh row from
    /// the table. The detail form is wired to this list's open and close events so it can open
    /// further forms through the same host. Its refresh rebuilds this list.
    /// </summary>
    void EditSparePart(long idSparePart) {
      DalvoTra.Tables.SparePart.SparePartRow row = null;
      if ( idSparePart > 0 ) {
        row = Helper.Shortcut.Data.Database.Tables.SparePart.FindByID(idSparePart);
      } else {
        row = Helper.Shortcut.Data.Database.Tables.SparePart.NewSparePartRow();
      }

      AutoExpense.Detail.SparePart sparepartDetail = ( new AutoExpense.Detail.SparePart(row) );
      sparepartDetail.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
      sparepartDetail.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Save");
      sparepartDetail.CastClose += this.CastClose;
      sparepartDetail.CastOpen += this.CastOpen;
      sparepartDetail.CastRefresh += new ElveVio.dvGeneralEvent(RefreshSparePartRow);

      this.CastOpen(sparepartDetail);
    }

    void DeleteSparePart() {
      TControl.MessageInput oMessageInput;
      // With nothing selected, or the total or blank row, only a warning with an OK button is shown
      // and nothing is deleted.
      if ( listControl.SelectedItem == null || listControl.SelectedItem.Value == null ) {
        oMessageInput = ( new TControl.MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Warning"),
                                                    Helper.Shortcut.Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"),
                                                    TControl.MessageInput.eTypeMessage.Warning) );

        oMessageInput.CustomMenu.Right = "OK";
        oMessageInput.CastClose += this.CastClose;
        this.CastOpen(oMessageInput);

        return;
      }

      Cursor.Current = Cursors.WaitCursor;

      // The translated template receives the selected title as its {0} argument. Nothing is
      // deleted here; the dialog reports its response to SparePartDeleteConfirmation through
      // CastRefresh.
      oMessageInput = ( new TControl.MessageInput(Helper.Shortcut.Data.Database.Tables.Translation.Translate("Confirmation"),
                        string.Format(Helper.Shortcut.Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title), 
                        TControl.MessageInput.eTypeMessage.Information) );

      oMessageInput.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
      oMessageInput.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
      oMessageInput.CastClose += this.CastClose;
      oMessageInput.CastRefresh += new ElveVio.dvGeneralEvent(SparePartDeleteConfirmation);
      CastOpen(oMessageInput);

      Cursor.Current = Cursors.Default;
    }

    #endregion

    #region Suplimentar Menu

    /// <summary>
    /// Receives the dialog's response, boxed as the event source.
    /// </summary>
    void SparePartDeleteConfirmation(object source) {
      TControl.MessageInput.eResponse response = (TControl.MessageInput.eResponse)source;
      // Only Left (Cancel) aborts. Any other response deletes.
      if ( response == TControl.MessageInput.eResponse.Left ) return;

      Cursor.Current = Cursors.WaitCursor;

      // The selection is read again here, so it must not have changed while the dialog was open.
      DalvoTra.Tables.SparePart.SparePartRow row = Helper.Shortcut.Data.Database.Tables.SparePart.FindByID((long)listControl.SelectedItem.Value);
      if ( row != null )
        Helper.Shortcut.Data.Database.Tables.SparePart.Delete(row);

      // The list is rebuilt even when no matching row was found, so it drops stale entries and
      // keeps its total.
      SetDataSparePart();

      Cursor.Current = Cursors.Default;
    }

    #endregion

    #region Event Handler

    /// <summary>
    /// Clicks on the total or blank row carry no value and are ignored.
    /// </summary>
    void listControlSelectedItemClicked(object sender, EventArgs e) {
      if ( listControl.SelectedItem == null || listControl.SelectedItem.Value == null ) return;
      EditSparePart((long)listControl.SelectedItem.Value);
    }

    /// <summary>
    /// Ignores the source and rebuilds the whole list, so a new or renamed part lands in sorted
    /// order and the total is recounted.
    /// </summary>
    void RefreshSparePartRow(object source) {
      SetDataSparePart();
    }

    /// <summary>
    /// The source is the supplementary menu choice. Values other than New, Edit and Delete fall
    /// through and do nothing.
    /// </summary>
    void MenuEventCasted(object source) {
      TControl.eSuplimentMenu menu = (TControl.eSuplimentMenu)source;

      switch ( menu ) {
        case TControl.eSuplimentMenu.New: EditSparePart(-1);
          break;

        // Edit with no selection, or on the total or blank row, does nothing, as a click does.
        case TControl.eSuplimentMenu.Edit: if ( listControl.SelectedItem != null && listControl.SelectedItem.Value != null ) EditSparePart((long)listControl.SelectedItem.Value);
          break;

        case TControl.eSuplimentMenu.Delete: DeleteSparePart();
          break;
      }
    }

    #endregion

  }
}
