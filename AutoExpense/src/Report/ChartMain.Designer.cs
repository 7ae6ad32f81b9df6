using TControl;

namespace AutoExpense.Report
{
    partial class ChartMain
    {

        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.fuelServiceMenuItem = new TControl.MenuItem();
            this.supplierMenuItem = new TControl.MenuItem();
            this.SuspendLayout();
            // 
            // fuelServiceMenuItem
            // 
            this.fuelServiceMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fuelServiceMenuItem.Location = new System.Drawing.Point(3, 99);
            this.fuelServiceMenuItem.MenuImage = null;
            this.fuelServiceMenuItem.MenuText = "Fuel vs Service";
            this.fuelServiceMenuItem.Name = "fuelServiceMenuItem";
            this.fuelServiceMenuItem.Size = new System.Drawing.Size(234, 32);
            this.fuelServiceMenuItem.Click += new System.EventHandler(this.fuelServiceMenuItem_Click);
            // 
            // supplierMenuItem
            // 
            this.supplierMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.supplierMenuItem.Location = new System.Drawing.Point(3, 137);
            this.supplierMenuItem.MenuImage = null;
            this.supplierMenuItem.MenuText = "Supplier";
            this.supplierMenuItem.Name = "supplierMenuItem";
            this.supplierMenuItem.Size = new System.Drawing.Size(234, 32);
            this.supplierMenuItem.Click += new System.EventHandler(this.supplierMenuItem_Click);
            // 
            // ChartMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.supplierMenuItem);
            this.Controls.Add(this.fuelServiceMenuItem);
            this.Name = "ChartMain";
            this.Controls.SetChildIndex(this.fuelServiceMenuItem, 0);
            this.Controls.SetChildIndex(this.supplierMenuItem, 0);
            this.ResumeLayout(false);

        }

        #endregion
        private MenuItem fuelServiceMenuItem;
        private MenuItem supplierMenuItem;
    }
}
