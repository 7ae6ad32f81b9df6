namespace AutoExpense {
  partial class NomenclatorList {
    private System.ComponentModel.IContainer components = null;
    private TControl.List.ListControl listControl;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      
      base.Dispose(disposing);
    }
    
    private void InitializeComponent() {
      this.listControl = new TControl.List.ListControl();
      this.SuspendLayout();
      this.listControl.ColorDescription = System.Drawing.Color.Empty;
      this.listControl.ColorTitle = System.Drawing.Color.Empty;
      this.listControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listControl.FontDescription = null;
      this.listControl.FontTitle = null;
      this.listControl.Layout = TControl.List.ListControl.ListLayout.VBox;
      this.listControl.Location = new System.Drawing.Point(0, 0);
      this.listControl.MaxVelocity = 15;
      this.listControl.Name = "listControl";
      this.listControl.Size = new System.Drawing.Size(240, 268);
      this.listControl.TabIndex = 0;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.listControl);
      this.Name = "NomenclatorList";
      this.ResumeLayout(false);
    }
  }
}
