namespace TControl
{
    partial class MessageInput
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be      disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.inputTextBox = new TextBox();
            this.descriptionKeyBoardButton = new DrameNex.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageLabel.Location = new System.Drawing.Point(3, 82);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(234, 186);
            this.messageLabel.Text = "label1";
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Location = new System.Drawing.Point(3, 29);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(234, 50);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // inputTextBox
            // 
            this.inputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.inputTextBox.Location = new System.Drawing.Point(3, 174);
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.Size = new System.Drawing.Size(234, 21);
            this.inputTextBox.TabIndex = 4;
            // 
            // descriptionKeyBoardButton
            // 
            this.descriptionKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.descriptionKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.descriptionKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.descriptionKeyBoardButton.GradientStart = 20;
            this.descriptionKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.descriptionKeyBoardButton.Location = new System.Drawing.Point(100, 201);
            this.descriptionKeyBoardButton.Name = "descriptionKeyBoardButton";
            this.descriptionKeyBoardButton.Size = new System.Drawing.Size(41, 24);
            this.descriptionKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.descriptionKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.descriptionKeyBoardButton.StandardText = "Key";
            this.descriptionKeyBoardButton.TabIndex = 18;
            this.descriptionKeyBoardButton.UseBorderColor = true;
            this.descriptionKeyBoardButton.UseGradient = true;
            this.descriptionKeyBoardButton.Click += new System.EventHandler(this.descriptionKeyBoardButton_Click);
            // 
            // MessageInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.descriptionKeyBoardButton);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.inputTextBox);
            this.Name = "MessageInput";
            this.Controls.SetChildIndex(this.inputTextBox, 0);
            this.Controls.SetChildIndex(this.pictureBox, 0);
            this.Controls.SetChildIndex(this.descriptionKeyBoardButton, 0);
            this.Controls.SetChildIndex(this.messageLabel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private Label messageLabel;
        private System.Windows.Forms.PictureBox pictureBox;
        private TextBox inputTextBox;
        private DrameNex.Button descriptionKeyBoardButton;
    }
}
