namespace AutoExpense.Detail
{
    using System.Windows.Forms;
    using System.Drawing;

    using DrameNex;

    public partial class SparePart 
    {
        private TControl.Label descriptionLabel;
        private TControl.TextBox descriptionTextBox;
        private DrameNex.Button descriptionKeyBoardButton;


        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.descriptionLabel = new TControl.Label();
            this.descriptionTextBox = new TControl.TextBox();
            this.descriptionKeyBoardButton = new DrameNex.Button(); 
            this.SuspendLayout();

          
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.descriptionLabel.ForeColor = System.Drawing.Color.White;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 108);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(234, 24); 
            this.descriptionLabel.Text = "Sparepart"; 
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.descriptionTextBox.Location = new System.Drawing.Point(3, 135);
            this.descriptionTextBox.Name = "descriptionTextBox"; 
            this.descriptionTextBox.Size = new System.Drawing.Size(234, 26); 
            this.descriptionTextBox.TabIndex = 1;
            // 
            // descriptionKeyBoardButton
            // 
            this.descriptionKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.None; 
            this.descriptionKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.descriptionKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.descriptionKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
            this.descriptionKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.descriptionKeyBoardButton.GradientStart = 20;
            this.descriptionKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); 
            this.descriptionKeyBoardButton.Location = new System.Drawing.Point(100, 167);
            this.descriptionKeyBoardButton.Name = "descriptionKeyBoardButton"; 
            this.descriptionKeyBoardButton.Size = new System.Drawing.Size(41, 24); 
            this.descriptionKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
            this.descriptionKeyBoardButton.StandardText = "Key"; 
            this.descriptionKeyBoardButton.TabIndex = 19;
            this.descriptionKeyBoardButton.UseBorderColor = true;
            this.descriptionKeyBoardButton.UseGradient = true;
            this.descriptionKeyBoardButton.Click += new System.EventHandler(this.descriptionKeyBoardButton_Click); 

         
           
            // 
            // SparePart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.descriptionKeyBoardButton); 
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.descriptionTextBox);
            this.Name = "SparePart"; 
            this.Controls.SetChildIndex(this.descriptionTextBox, 0);
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.descriptionKeyBoardButton, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
