namespace AutoExpense.Report {
  partial class ChartLine {
    private System.ComponentModel.IContainer components = null;
    public JalneBex.ChartLine myChartLine;
    
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      
      base.Dispose(disposing);
    }
    
    private void InitializeComponent() {
      this.myChartLine = new JalneBex.ChartLine();
      this.SuspendLayout();
      this.myChartLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myChartLine.Location = new System.Drawing.Point(0, 14);
      this.myChartLine.Name = "myChartLine";
      this.myChartLine.Size = new System.Drawing.Size(240, 254);
      this.myChartLine.TabIndex = 3;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.myChartLine);
      this.Name = "ChartLine";
      this.Controls.SetChildIndex(this.myChartLine, 0);
      this.ResumeLayout(false);
    }
  }
}
