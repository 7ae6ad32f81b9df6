/*
 * Shows the Auto table as a list once Table is assigned an Auto table. Each item is titled by
 * description, with mileage and last refresh date below. Clicking an item, or using the right menu
 * for a new one, opens an Auto detail form and then asks the host to close this list. The detail's
 * refresh either appends a new row or rewrites the selected item. The left menu opens the
 * Nomenclator form.
 */
using System;
using System.Windows.Forms;

using AutoExpense.Detail;

namespace AutoExpense {
  public partial class NomenclatorList : TControl.DefaultForm, TControl.InterfaceForm {
    DalvoTra.Tables.TableItem table;

    public NomenclatorList() {
      InitializeComponent();
      
      if ( Helper.Shortcut.Data.IsRuntime ) {
        PrepareList();
        listControl.SelectedItemClicked += new EventHandler(listControl_SelectedItemClicked);
        listControl.ItemHeight = this.Bounds.Height / 8;
      }
    }

    #region Get & Set

    /// <summary>
    /// Translated labels cached by SetDataAuto and reused by RefreshAutoRow. A refresh therefore
    /// formats items correctly only after Table was set to an Auto table.
    /// </summary>
    string km;
    string lastRefresh;

    public DalvoTra.Tables.TableItem Table {
      get { return this.table; }
      set {
        table = value;
        
        // Any other table is stored but leaves the list unfilled.
        if ( value is DalvoTra.Tables.Auto )
          SetDataAuto();
      }
    }

    #endregion

    #region Data

    private void PrepareList() {
      listControl.ColorDescription = Helper.Shortcut.Media.ColorListDescriptionFore;
      listControl.ColorTitle = Helper.Shortcut.Media.ColorListTitleFore;
      listControl.FontTitle = Helper.Shortcut.Media.FontListTitle;
      listControl.FontDescription = Helper.Shortcut.Media.FontListDescription;
    }

    /// <summary>
    /// Appends one item per row in table order, with the ID as value. Example: a row with KM 12000
    /// gets a description made of the translated KM label, ':12000; ', the translated LastRefresh
    /// label, ':' and the date in DateShortFormat.
    /// </summary>
    void SetDataAuto() {
      km = Helper.Shortcut.Data.Database.Tables.Translation.Translate("KM");
      lastRefresh = Helper.Shortcut.Data.Database.Tables.Translation.Translate("LastRefresh");

      for ( int i=0;i<Helper.Shortcut.Data.Database.Tables.Auto.Rows.Count;i++ ) {
        DalvoTra.Tables.Auto.AutoRow row = Helper.Shortcut.Data.Database.Tables.Auto.Rows[i];
        listControl.AddItem(row.Description, string.Format("{0}:{1}; {2}:{3}", km, row.KM, lastRefresh, row.LastRefresh.ToString(Helper.Shortcut.Data.DateShortFormat)), row.IDAuto);
      }
    }

    /// <summary>
    /// An ID above zero loads the existing row; zero or less (RightMenu passes -1) creates a new
    /// one.
    /// </summary>
    void EditAuto(long idAuto) {
      DalvoTra.Tables.Auto.AutoRow row = null;
      if ( idAuto > 0 ) {
        row = Helper.Shortcut.Data.Database.Tables.Auto.FindByID(idAuto);
      } else {
        row = Helper.Shortcut.Data.Database.Tables.Auto.NewAutoRow();
      }

      AutoExpense.Detail.Auto auto = ( new AutoExpense.Detail.Auto(row) );
      auto.CastClose += this.CastClose;
      auto.CastOpen += this.CastOpen;
      auto.CastRefresh += new ElveVio.dvGeneralEvent(RefreshAutoRow);

      auto.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
      auto.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Save");
      this.CastOpen(auto);
      // The detail form is opened before this list is handed back to the host for closing.
      this.CastClose(this);
    }

    #endregion

    #region Event Handler

    void listControl_SelectedItemClicked(object sender, EventArgs e) {
      EditAuto((long)listControl.SelectedItem.Value);
    }

    void RefreshAutoRow(object source) {
      DalvoTra.Tables.Auto.AutoRow row = (DalvoTra.Tables.Auto.AutoRow)source;
      
      // A new row is appended. Any other state rewrites the selected item, which assumes the
      // edited row is the one that was clicked.
      if ( row.RowState == DalvoTra.Tables.RowItem.eRowState.New ) {
        try {
          listControl.AddItem(row.Description, string.Format("{0}:{1}; {2}:{3}", km, row.KM, lastRefresh, row.LastRefresh.ToString(Helper.Shortcut.Data.DateShortFormat)), row.IDAuto);
        }
        catch ( Exception exc ) {
          throw exc;
        }
      }
      
      else {
        listControl.SelectedItem.Title = row.Description;
        listControl.SelectedItem.Description = string.Format("{0}:{1}; {2}:{3}", km, row.KM, lastRefresh, row.LastRefresh.ToString(Helper.Shortcut.Data.DateShortFormat));
      }
    }
    #endregion


    #region Interface Handler

    public void LeftMenu() {
      Nomenclator nomenclator = new Nomenclator();
      nomenclator.CastClose += this.CastClose;
      nomenclator.CastOpen += this.CastOpen;
      nomenclator.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
      CastOpen(nomenclator);
    }

    public void RightMenu() {
      EditAuto(-1);
    }

    public void PerformTranslation() {
    }
    #endregion
  }
}
