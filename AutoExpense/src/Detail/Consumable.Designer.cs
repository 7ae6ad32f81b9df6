namespace AutoExpense.Detail
{
    using System.Windows.Forms;
    using System.Drawing;

    public partial class Consumable 
    { 
        private TControl.TextBox descriptionTextBox;
        private TControl.Label descriptionLabel;
        private DrameNex.Button consumableKeyBoardButton;


        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.descriptionTextBox = new TControl.TextBox();
            this.descriptionLabel = new TControl.Label();
            this.consumableKeyBoardButton = new DrameNex.Button();
            this.SuspendLayout();

         
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.descriptionTextBox.Location = new System.Drawing.Point(3, 130);
            this.descriptionTextBox.Name = "descriptionTextBox"; 
            this.descriptionTextBox.Size = new System.Drawing.Size(234, 26); 
            this.descriptionTextBox.TabIndex = 0;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.descriptionLabel.ForeColor = System.Drawing.Color.White;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 103);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(234, 24); 
            this.descriptionLabel.Text = "Consumable"; 
            // 
            // consumableKeyBoardButton
            // 
            this.consumableKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.consumableKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.consumableKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.consumableKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
            this.consumableKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.consumableKeyBoardButton.GradientStart = 20;
            this.consumableKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); 
            this.consumableKeyBoardButton.Location = new System.Drawing.Point(100, 162);
            this.consumableKeyBoardButton.Name = "consumableKeyBoardButton";
            this.consumableKeyBoardButton.Size = new System.Drawing.Size(41, 24); 
            this.consumableKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
            this.consumableKeyBoardButton.StandardText = "Key"; 
            this.consumableKeyBoardButton.TabIndex = 18;
            this.consumableKeyBoardButton.UseBorderColor = true;
            this.consumableKeyBoardButton.UseGradient = true;
            this.consumableKeyBoardButton.Click += new System.EventHandler(this.KeyBoardButton_Click);
            
           
            // 
            // Consumable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.consumableKeyBoardButton);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.descriptionTextBox);
            this.Name = "Consumable";
            this.Controls.SetChildIndex( this.descriptionTextBox, 0 );
            this.Controls.SetChildIndex( this.descriptionLabel, 0 );
            this.Controls.SetChildIndex( this.consumableKeyBoardButton, 0 );
            this.ResumeLayout( false );

        }

    }

}
