/*
 * Presents a menu of two items, Fuel and Service, each opening an Estimation form set up for that
 * kind. Images and translated texts are applied only at runtime, and the left menu asks the host
 * to close this form.
 */
using System;
using System.Windows.Forms;

namespace AutoExpense.Report {
  public partial class EstimationMain : TControl.DefaultForm, TControl.InterfaceForm {
    public EstimationMain() {
      InitializeComponent();

      if ( Helper.Shortcut.Data.IsRuntime ) {
        PerformDesign();
        PerformTranslation();
      }
    }

    #region Get & Set

    RangeResponse rangeResponse;
    public RangeResponse RangeResponse {
      get { return this.rangeResponse; }
      set { this.rangeResponse = value; }
    }
    
    #endregion

    #region Inteface Handler

    public void LeftMenu() {
      CastClose(this);
    }

    public void RightMenu() {
    }

    /// <summary>
    /// Called by the constructor at runtime. The translated texts replace the designer's fixed Fuel
    /// and Service texts.
    /// </summary>
    public void PerformTranslation() {
      if ( !Helper.Shortcut.Data.IsRuntime ) return;

      Text = string.Format( "{0}: {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Menu"),
                                        Helper.Shortcut.Data.Database.Tables.Translation.Translate("Estimation") );

      fuelMenuItem.MenuText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Fuel");
      serviceMenuItem.MenuText = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Service");
    }

    /// <summary>
    /// Images are looked up by name from the shared media store.
    /// </summary>
    private void PerformDesign() {
      fuelMenuItem.MenuImage = Helper.Shortcut.Media.Image("Fuel");
      serviceMenuItem.MenuImage = Helper.Shortcut.Media.Image("Service");
    }

    #endregion

    #region Event Handler

    private void serviceMenuItem_Click(object sender, EventArgs e) {
      Cursor.Current = Cursors.WaitCursor;
      
      // A new Estimation form is created on each click, wired to this form's open and close events
      // and given an Exit label.
      Estimation estimation = new Estimation();
      estimation.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
      estimation.CastClose += this.CastClose;
      estimation.CastOpen += this.CastOpen;

      // The two handlers differ only in the Init call, which runs after the form has been handed
      // to the host through CastOpen.
      this.CastOpen(estimation);
      estimation.InitService();

      Cursor.Current = Cursors.Default;
    }

    private void fuelMenuItem_Click(object sender, EventArgs e) {
      Cursor.Current = Cursors.WaitCursor;
      
      Estimation estimation = new Estimation();
      estimation.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
      estimation.CastClose += this.CastClose;
      estimation.CastOpen += this.CastOpen;

      this.CastOpen(estimation);
      estimation.InitFuel();

      Cursor.Current = Cursors.Default;
    }

    #endregion
  }
}
