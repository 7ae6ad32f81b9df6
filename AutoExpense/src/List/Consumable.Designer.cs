namespace AutoExpense.List  
{  
    public partial class Consumable
    { 
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Consumable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "Consumable";
            this.ResumeLayout(false);

        }
    }

}
