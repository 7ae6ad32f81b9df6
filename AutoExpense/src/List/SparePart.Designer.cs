namespace AutoExpense.List {
  partial class SparePart {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        CastSupplimentarMenu -= new ElveVio.dvGeneralEvent(MenuEventCasted);
        listControl.SelectedItemClicked -= new System.EventHandler(listControlSelectedItemClicked);
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Name = "SparePart";
      this.ResumeLayout(false);
    }
  }
}
