/*
 * Hosts a line chart and builds its context menu when the host assigns CastContextMenu: one item
 * per series with the first checked, then a separator, then Save. Picking a series checks only
 * that item, switches the chart to the series of the same title and renders it again. Save writes
 * the chart image as a JPEG into the session's saving folder. The range response is only stored.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;


namespace AutoExpense.Report {
  public partial class ChartLine : TControl.DefaultForm, TControl.InterfaceForm {
    /// <summary>
    /// Replaced on each assignment of CastContextMenu and used to clear checks when a series is
    /// picked.
    /// </summary>
    List<MenuItem> menus = new List<MenuItem>();

    public ChartLine() {
      InitializeComponent();
      
      if ( Helper.Shortcut.Data.IsRuntime )
        PerformTranslation();
    }

    public ChartLine(RangeResponse rangeResponse) {
      InitializeComponent();

      if ( Helper.Shortcut.Data.IsRuntime ) {
        this.rangeResponse = rangeResponse;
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
      this.ContextMenu.Show(this, new Point(0, 0));
    }

    public void PerformTranslation() {
      if ( !Helper.Shortcut.Data.IsRuntime ) return;

      Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Chart");
    }

    #endregion

    #region Custom Menu Suplimentar

    /// <summary>
    /// The menu lists the series present at assignment time, so series must be added before the
    /// host sets this. Assigning null passes it to the base and builds nothing.
    /// </summary>
    public new ElveVio.dvGeneralEvent CastContextMenu {
      get { return base.CastContextMenu; }
      set {
        base.CastContextMenu = value;
        if ( value == null ) return;

        this.menus = new List<MenuItem>();
        bool setChecked = true;

        foreach ( JalneBex.ChartLine.Serie serie in myChartLine.Series ) {
          MenuItem serieMenuItem = new MenuItem();
          serieMenuItem.Text = serie.Title;
          serieMenuItem.Click += new EventHandler(serieMenuItem_Click);
          // Example: with series A and B, only A starts checked, because the flag drops after the
          // first pass.
          if ( setChecked ) {
            serieMenuItem.Checked = true;
            setChecked = false;
          }

          this.menus.Add(serieMenuItem);
        }

        MenuItem separator = new MenuItem();
        separator.Text = "-";
        this.menus.Add(separator);

        MenuItem saveMenu = new MenuItem();
        saveMenu.Text = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Save");
        saveMenu.Click += new EventHandler(saveMenuItem_Click);
        this.menus.Add(saveMenu);

        // Hands the position word and the item array to the assigned delegate.
        if ( Helper.Shortcut.Data.IsRuntime )
          CastContextMenu(new object[] { "right", this.menus.ToArray() });
      }
    }

    void serieMenuItem_Click(object sender, EventArgs e) {
      Cursor.Current = Cursors.WaitCursor;
      
      MenuItem serieMenuItem = (MenuItem)sender;
      this.menus.Where(items => !items.Text.Equals(serieMenuItem.Text));
      // Clears the check on every item, separator and Save included, before checking the clicked
      // series.
      foreach ( MenuItem items in this.menus ) { items.Checked = false; }
      serieMenuItem.Checked = true;

      myChartLine.SetCurrentSerie(serieMenuItem.Text);
      myChartLine.Render();
      Cursor.Current = Cursors.Default;
    }

    void saveMenuItem_Click(object sender, EventArgs e) {
      try {
        Cursor.Current = Cursors.WaitCursor;
        
        // FolderSaving is joined without a separator, so it must end with one. The name carries
        // day, month, year, hours, minutes and seconds, and no extension.
        string fileName = string.Format("{0}Chart_{1}", Helper.Session.FolderSaving, DateTime.Now.ToString("ddMMyyyyHHmmss"));
        // Written through a FileStream: Image.Save with a name hands the path to GDI+ as it is.
        using ( System.IO.FileStream file = System.IO.File.Create(fileName) )
          myChartLine.Image.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);

        MessageBox.Show(Helper.Shortcut.Data.Database.Tables.Translation.Translate("SavedSuccesfully"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Save"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      }
      catch ( Exception exc ) {
        // Any failure in creating or saving is shown as a plain message, and the cursor is still
        // reset afterwards.
        MessageBox.Show(exc.Message);
      }

      Cursor.Current = Cursors.Default;
    }

    #endregion

  }
}
