namespace AutoExpense.Detail
{
    partial class Driver
    {
        private System.ComponentModel.IContainer components = null;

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
            this.firstNameTextBox = new TControl.TextBox();
            this.lastNameTextBox = new TControl.TextBox();
            this.firstNameLabel = new TControl.Label();
            this.lastNameLabel = new TControl.Label();
            this.firstNameKeyBoardButton = new DrameNex.Button();
            this.lastNameKeyBoardButton = new DrameNex.Button();
            this.SuspendLayout();

            this.firstNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.firstNameTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.firstNameTextBox.Location = new System.Drawing.Point(3, 107);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(195, 26);
            this.firstNameTextBox.TabIndex = 0;

            this.lastNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.lastNameTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lastNameTextBox.Location = new System.Drawing.Point(3, 158);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(195, 26);
            this.lastNameTextBox.TabIndex = 1;

            this.firstNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.firstNameLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.firstNameLabel.ForeColor = System.Drawing.Color.White;
            this.firstNameLabel.Location = new System.Drawing.Point(3, 85);
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.Size = new System.Drawing.Size(234, 19);
            this.firstNameLabel.Text = "Firstname";

            this.lastNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.lastNameLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lastNameLabel.ForeColor = System.Drawing.Color.White;
            this.lastNameLabel.Location = new System.Drawing.Point(3, 136);
            this.lastNameLabel.Name = "lastNameLabel";
            this.lastNameLabel.Size = new System.Drawing.Size(234, 19);
            this.lastNameLabel.Text = "Lastname";


            this.firstNameKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.firstNameKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.firstNameKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.firstNameKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.firstNameKeyBoardButton.GradientStart = 20;
            this.firstNameKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.firstNameKeyBoardButton.Location = new System.Drawing.Point(199, 108);
            this.firstNameKeyBoardButton.Name = "firstNameKeyBoardButton";
            this.firstNameKeyBoardButton.Size = new System.Drawing.Size(41, 24);
            this.firstNameKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.firstNameKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.firstNameKeyBoardButton.StandardText = "Key";
            this.firstNameKeyBoardButton.TabIndex = 18;
            this.firstNameKeyBoardButton.UseBorderColor = true;
            this.firstNameKeyBoardButton.UseGradient = true;
            this.firstNameKeyBoardButton.Click += new System.EventHandler(this.firstNameKeyBoardButton_Click);

            this.lastNameKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lastNameKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.lastNameKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lastNameKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lastNameKeyBoardButton.GradientStart = 20;
            this.lastNameKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lastNameKeyBoardButton.Location = new System.Drawing.Point(199, 159);
            this.lastNameKeyBoardButton.Name = "lastNameKeyBoardButton";
            this.lastNameKeyBoardButton.Size = new System.Drawing.Size(41, 24);
            this.lastNameKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.lastNameKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lastNameKeyBoardButton.StandardText = "Key";
            this.lastNameKeyBoardButton.TabIndex = 19;
            this.lastNameKeyBoardButton.UseBorderColor = true;
            this.lastNameKeyBoardButton.UseGradient = true;
            this.lastNameKeyBoardButton.Click += new System.EventHandler(this.lastNameKeyBoardButton_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lastNameKeyBoardButton);
            this.Controls.Add(this.firstNameKeyBoardButton);
            this.Controls.Add(this.lastNameLabel);
            this.Controls.Add(this.firstNameLabel);
            this.Controls.Add(this.lastNameTextBox);
            this.Controls.Add(this.firstNameTextBox);
            this.Name = "Driver";
            this.Controls.SetChildIndex(this.firstNameTextBox, 0);
            this.Controls.SetChildIndex(this.lastNameTextBox, 0);
            this.Controls.SetChildIndex(this.firstNameLabel, 0);
            this.Controls.SetChildIndex(this.lastNameLabel, 0);
            this.Controls.SetChildIndex(this.firstNameKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.lastNameKeyBoardButton, 0);
            this.ResumeLayout(false);
        }

        private TControl.TextBox firstNameTextBox;
        private TControl.TextBox lastNameTextBox;
        private TControl.Label firstNameLabel;
        private TControl.Label lastNameLabel;
        private DrameNex.Button firstNameKeyBoardButton;
        private DrameNex.Button lastNameKeyBoardButton;
    }
}
