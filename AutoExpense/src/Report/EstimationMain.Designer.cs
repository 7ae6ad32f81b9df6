namespace AutoExpense.Report {
  partial class EstimationMain {
    private System.ComponentModel.IContainer components = null;
    private TControl.MenuItem fuelMenuItem;
    private TControl.MenuItem serviceMenuItem;
    
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.fuelMenuItem = new TControl.MenuItem();
      this.serviceMenuItem = new TControl.MenuItem();
      this.SuspendLayout();
      this.fuelMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.fuelMenuItem.Location = new System.Drawing.Point(5, 99);
      this.fuelMenuItem.MenuImage = null;
      this.fuelMenuItem.MenuText = "Fuel";
      this.fuelMenuItem.Name = "fuelMenuItem";
      this.fuelMenuItem.Size = new System.Drawing.Size(234, 32);
      this.fuelMenuItem.Click += new System.EventHandler(this.fuelMenuItem_Click);
      this.serviceMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.serviceMenuItem.Location = new System.Drawing.Point(2, 137);
      this.serviceMenuItem.MenuImage = null;
      this.serviceMenuItem.MenuText = "Service";
      this.serviceMenuItem.Name = "serviceMenuItem";
      this.serviceMenuItem.Size = new System.Drawing.Size(234, 32);
      this.serviceMenuItem.Click += new System.EventHandler(this.serviceMenuItem_Click);
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.serviceMenuItem);
      this.Controls.Add(this.fuelMenuItem);
      this.Name = "EstimationMain";
      this.Controls.SetChildIndex(this.fuelMenuItem, 0);
      this.Controls.SetChildIndex(this.serviceMenuItem, 0);
      this.ResumeLayout(false);
    }
  }
}
