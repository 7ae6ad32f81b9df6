namespace AutoExpense
{
    partial class Licence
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
            this.codeTextBox = new TControl.TextBox();
            this.codeKeyBoardButton = new DrameNex.Button();
            this.codeLabel = new TControl.Label();
            this.infoLicenceLabel = new TControl.Label();
            this.codeMenuItem = new TControl.MenuItem();
            this.SuspendLayout();

            this.codeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.codeTextBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.codeTextBox.Location = new System.Drawing.Point(2, 112);
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.Size = new System.Drawing.Size(192, 26);
            this.codeTextBox.TabIndex = 2;

            this.codeKeyBoardButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.codeKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.codeKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.codeKeyBoardButton.GradientStart = 20;
            this.codeKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.codeKeyBoardButton.Location = new System.Drawing.Point(196, 112);
            this.codeKeyBoardButton.Name = "codeKeyBoardButton";
            this.codeKeyBoardButton.Size = new System.Drawing.Size(41, 26);
            this.codeKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.codeKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.codeKeyBoardButton.StandardText = "Key";
            this.codeKeyBoardButton.TabIndex = 18;
            this.codeKeyBoardButton.UseBorderColor = true;
            this.codeKeyBoardButton.UseGradient = true;
            this.codeKeyBoardButton.Click += new System.EventHandler(this.codeKeyBoardButton_Click);

            this.codeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.codeLabel.Location = new System.Drawing.Point(2, 91);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(192, 20);
            this.codeLabel.Text = "Name";

            this.infoLicenceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.infoLicenceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.infoLicenceLabel.ForeColor = System.Drawing.Color.White;
            this.infoLicenceLabel.Location = new System.Drawing.Point(2, 144);
            this.infoLicenceLabel.Name = "infoLicenceLabel";
            this.infoLicenceLabel.Size = new System.Drawing.Size(237, 34);
            this.infoLicenceLabel.Text = "Info licence label";
            this.infoLicenceLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.infoLicenceLabel.Visible = false;

            this.codeMenuItem.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.codeMenuItem.Location = new System.Drawing.Point(3, 144);
            this.codeMenuItem.MenuImage = null;
            this.codeMenuItem.MenuText = "AboutMe";
            this.codeMenuItem.Name = "codeMenuItem";
            this.codeMenuItem.Size = new System.Drawing.Size(235, 30);
            this.codeMenuItem.Click += new System.EventHandler(this.codeMenuItem_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.codeMenuItem);
            this.Controls.Add(this.infoLicenceLabel);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.codeKeyBoardButton);
            this.Controls.Add(this.codeTextBox);
            this.Name = "Licence";
            this.Controls.SetChildIndex(this.codeTextBox, 0);
            this.Controls.SetChildIndex(this.codeKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.codeLabel, 0);
            this.Controls.SetChildIndex(this.infoLicenceLabel, 0);
            this.Controls.SetChildIndex(this.codeMenuItem, 0);
            this.ResumeLayout(false);
        }

        private TControl.TextBox codeTextBox;
        private DrameNex.Button codeKeyBoardButton;
        private TControl.Label codeLabel;
        private TControl.Label infoLicenceLabel;
        private TControl.MenuItem codeMenuItem;
    }
}
