namespace AutoExpense.Detail
{
	partial class Operator
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.lastNameLabel = new TControl.Label();
			this.firstNameLabel = new TControl.Label();
			this.lastNameTextBox = new TControl.TextBox();
			this.firstNameTextBox = new TControl.TextBox();
			this.accountLabel = new TControl.Label();
			this.accountTextBox = new TControl.TextBox();
			this.passwordLabel = new TControl.Label();
			this.passwordTextBox = new TControl.TextBox();
			this.confirmationPasswordLabel = new TControl.Label();
			this.confirmationPasswordTextBox = new TControl.TextBox();
			this.firstNameKeyBoardButton = new DrameNex.Button();
			this.lastNameKeyBoardButton = new DrameNex.Button();
			this.accountKeyBoardButton = new DrameNex.Button();
			this.passwordKeyBoardButton = new DrameNex.Button();
			this.confirmPasswordKeyBoardButton = new DrameNex.Button();
			this.SuspendLayout();
			// 
			// lastNameLabel
			// 
			this.lastNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lastNameLabel.Font = new System.Drawing.Font("Tahoma", 10F);
			this.lastNameLabel.ForeColor = System.Drawing.Color.White;
			this.lastNameLabel.Location = new System.Drawing.Point(3, 81);
			this.lastNameLabel.Name = "lastNameLabel";
			this.lastNameLabel.Size = new System.Drawing.Size(234, 19);
			this.lastNameLabel.Text = "Lastname";
			// 
			// firstNameLabel
			// 
			this.firstNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.firstNameLabel.Font = new System.Drawing.Font("Tahoma", 10F);
			this.firstNameLabel.ForeColor = System.Drawing.Color.White;
			this.firstNameLabel.Location = new System.Drawing.Point(3, 36);
			this.firstNameLabel.Name = "firstNameLabel";
			this.firstNameLabel.Size = new System.Drawing.Size(234, 19);
			this.firstNameLabel.Text = "Firstname";
			// 
			// lastNameTextBox
			// 
			this.lastNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lastNameTextBox.Font = new System.Drawing.Font("Tahoma", 10F);
			this.lastNameTextBox.Location = new System.Drawing.Point(3, 101);
			this.lastNameTextBox.Name = "lastNameTextBox";
			this.lastNameTextBox.Size = new System.Drawing.Size(194, 26);
			this.lastNameTextBox.TabIndex = 1;
			// 
			// firstNameTextBox
			// 
			this.firstNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.firstNameTextBox.Font = new System.Drawing.Font("Tahoma", 10F);
			this.firstNameTextBox.Location = new System.Drawing.Point(3, 56);
			this.firstNameTextBox.Name = "firstNameTextBox";
			this.firstNameTextBox.Size = new System.Drawing.Size(194, 26);
			this.firstNameTextBox.TabIndex = 0;
			// 
			// accountLabel
			// 
			this.accountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.accountLabel.Font = new System.Drawing.Font("Tahoma", 10F);
			this.accountLabel.ForeColor = System.Drawing.Color.White;
			this.accountLabel.Location = new System.Drawing.Point(3, 126);
			this.accountLabel.Name = "accountLabel";
			this.accountLabel.Size = new System.Drawing.Size(234, 19);
			this.accountLabel.Text = "Account";
			// 
			// accountTextBox
			// 
			this.accountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.accountTextBox.Font = new System.Drawing.Font("Tahoma", 10F);
			this.accountTextBox.Location = new System.Drawing.Point(3, 146);
			this.accountTextBox.Name = "accountTextBox";
			this.accountTextBox.Size = new System.Drawing.Size(194, 26);
			this.accountTextBox.TabIndex = 2;
			// 
			// passwordLabel
			// 
			this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.passwordLabel.Font = new System.Drawing.Font("Tahoma", 10F);
			this.passwordLabel.ForeColor = System.Drawing.Color.White;
			this.passwordLabel.Location = new System.Drawing.Point(3, 172);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(234, 19);
			this.passwordLabel.Text = "Password";
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.passwordTextBox.Font = new System.Drawing.Font("Tahoma", 10F);
			this.passwordTextBox.Location = new System.Drawing.Point(3, 192);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = '*';
			this.passwordTextBox.Size = new System.Drawing.Size(194, 26);
			this.passwordTextBox.TabIndex = 3;
			// 
			// confirmationPasswordLabel
			// 
			this.confirmationPasswordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.confirmationPasswordLabel.Font = new System.Drawing.Font("Tahoma", 10F);
			this.confirmationPasswordLabel.ForeColor = System.Drawing.Color.White;
			this.confirmationPasswordLabel.Location = new System.Drawing.Point(3, 218);
			this.confirmationPasswordLabel.Name = "confirmationPasswordLabel";
			this.confirmationPasswordLabel.Size = new System.Drawing.Size(234, 19);
			this.confirmationPasswordLabel.Text = "Confirmation password";
			// 
			// confirmationPasswordTextBox
			// 
			this.confirmationPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.confirmationPasswordTextBox.Font = new System.Drawing.Font("Tahoma", 10F);
			this.confirmationPasswordTextBox.Location = new System.Drawing.Point(3, 238);
			this.confirmationPasswordTextBox.Name = "confirmationPasswordTextBox";
			this.confirmationPasswordTextBox.PasswordChar = '*';
			this.confirmationPasswordTextBox.Size = new System.Drawing.Size(194, 26);
			this.confirmationPasswordTextBox.TabIndex = 4;
			// 
			// firstNameKeyBoardButton
			// 
			this.firstNameKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.firstNameKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.firstNameKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.firstNameKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.firstNameKeyBoardButton.GradientStart = 20;
			this.firstNameKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.firstNameKeyBoardButton.Location = new System.Drawing.Point(199, 57);
			this.firstNameKeyBoardButton.Name = "firstNameKeyBoardButton";
			this.firstNameKeyBoardButton.Size = new System.Drawing.Size(41, 24);
			this.firstNameKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.firstNameKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.firstNameKeyBoardButton.StandardText = "Key";
			this.firstNameKeyBoardButton.TabIndex = 18;
			this.firstNameKeyBoardButton.UseBorderColor = true;
			this.firstNameKeyBoardButton.UseGradient = true;
			this.firstNameKeyBoardButton.Click += new System.EventHandler(this.firstNameKeyBoardButton_Click);
			// 
			// lastNameKeyBoardButton
			// 
			this.lastNameKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lastNameKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.lastNameKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.lastNameKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lastNameKeyBoardButton.GradientStart = 20;
			this.lastNameKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lastNameKeyBoardButton.Location = new System.Drawing.Point(199, 102);
			this.lastNameKeyBoardButton.Name = "lastNameKeyBoardButton";
			this.lastNameKeyBoardButton.Size = new System.Drawing.Size(41, 24);
			this.lastNameKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.lastNameKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.lastNameKeyBoardButton.StandardText = "Key";
			this.lastNameKeyBoardButton.TabIndex = 19;
			this.lastNameKeyBoardButton.UseBorderColor = true;
			this.lastNameKeyBoardButton.UseGradient = true;
			this.lastNameKeyBoardButton.Click += new System.EventHandler(this.lastNameKeyBoardButton_Click);
			// 
			// accountKeyBoardButton
			// 
			this.accountKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.accountKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.accountKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.accountKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.accountKeyBoardButton.GradientStart = 20;
			this.accountKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.accountKeyBoardButton.Location = new System.Drawing.Point(199, 147);
			this.accountKeyBoardButton.Name = "accountKeyBoardButton";
			this.accountKeyBoardButton.Size = new System.Drawing.Size(41, 24);
			this.accountKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.accountKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.accountKeyBoardButton.StandardText = "Key";
			this.accountKeyBoardButton.TabIndex = 20;
			this.accountKeyBoardButton.UseBorderColor = true;
			this.accountKeyBoardButton.UseGradient = true;
			this.accountKeyBoardButton.Click += new System.EventHandler(this.accountKeyBoardButton_Click);
			// 
			// passwordKeyBoardButton
			// 
			this.passwordKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.passwordKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.passwordKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.passwordKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.passwordKeyBoardButton.GradientStart = 20;
			this.passwordKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.passwordKeyBoardButton.Location = new System.Drawing.Point(199, 193);
			this.passwordKeyBoardButton.Name = "passwordKeyBoardButton";
			this.passwordKeyBoardButton.Size = new System.Drawing.Size(41, 24);
			this.passwordKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.passwordKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.passwordKeyBoardButton.StandardText = "Key";
			this.passwordKeyBoardButton.TabIndex = 21;
			this.passwordKeyBoardButton.UseBorderColor = true;
			this.passwordKeyBoardButton.UseGradient = true;
			this.passwordKeyBoardButton.Click += new System.EventHandler(this.passwordKeyBoardButton_Click);
			// 
			// confirmPasswordKeyBoardButton
			// 
			this.confirmPasswordKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.confirmPasswordKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
			this.confirmPasswordKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
			this.confirmPasswordKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.confirmPasswordKeyBoardButton.GradientStart = 20;
			this.confirmPasswordKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.confirmPasswordKeyBoardButton.Location = new System.Drawing.Point(199, 239);
			this.confirmPasswordKeyBoardButton.Name = "confirmPasswordKeyBoardButton";
			this.confirmPasswordKeyBoardButton.Size = new System.Drawing.Size(41, 24);
			this.confirmPasswordKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
			this.confirmPasswordKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
			this.confirmPasswordKeyBoardButton.StandardText = "Key";
			this.confirmPasswordKeyBoardButton.TabIndex = 22;
			this.confirmPasswordKeyBoardButton.UseBorderColor = true;
			this.confirmPasswordKeyBoardButton.UseGradient = true;
			this.confirmPasswordKeyBoardButton.Click += new System.EventHandler(this.confirmPasswordKeyBoardButton_Click);
			// 
			// Operator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.confirmPasswordKeyBoardButton);
			this.Controls.Add(this.passwordKeyBoardButton);
			this.Controls.Add(this.accountKeyBoardButton);
			this.Controls.Add(this.lastNameKeyBoardButton);
			this.Controls.Add(this.firstNameKeyBoardButton);
			this.Controls.Add(this.confirmationPasswordLabel);
			this.Controls.Add(this.confirmationPasswordTextBox);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.accountLabel);
			this.Controls.Add(this.accountTextBox);
			this.Controls.Add(this.lastNameLabel);
			this.Controls.Add(this.firstNameLabel);
			this.Controls.Add(this.lastNameTextBox);
			this.Controls.Add(this.firstNameTextBox);
			this.Name = "Operator";
			this.Controls.SetChildIndex(this.firstNameTextBox, 0);
			this.Controls.SetChildIndex(this.lastNameTextBox, 0);
			this.Controls.SetChildIndex(this.firstNameLabel, 0);
			this.Controls.SetChildIndex(this.lastNameLabel, 0);
			this.Controls.SetChildIndex(this.accountTextBox, 0);
			this.Controls.SetChildIndex(this.accountLabel, 0);
			this.Controls.SetChildIndex(this.passwordTextBox, 0);
			this.Controls.SetChildIndex(this.passwordLabel, 0);
			this.Controls.SetChildIndex(this.confirmationPasswordTextBox, 0);
			this.Controls.SetChildIndex(this.confirmationPasswordLabel, 0);
			this.Controls.SetChildIndex(this.firstNameKeyBoardButton, 0);
			this.Controls.SetChildIndex(this.lastNameKeyBoardButton, 0);
			this.Controls.SetChildIndex(this.accountKeyBoardButton, 0);
			this.Controls.SetChildIndex(this.passwordKeyBoardButton, 0);
			this.Controls.SetChildIndex(this.confirmPasswordKeyBoardButton, 0);
			this.ResumeLayout(false);
		}
		private TControl.Label lastNameLabel;
		private TControl.Label firstNameLabel;
		private TControl.TextBox lastNameTextBox;
		private TControl.TextBox firstNameTextBox;
		private TControl.Label accountLabel;
		private TControl.TextBox accountTextBox;
		private TControl.Label passwordLabel;
		private TControl.TextBox passwordTextBox;
		private TControl.Label confirmationPasswordLabel;
		private TControl.TextBox confirmationPasswordTextBox;
		private DrameNex.Button firstNameKeyBoardButton;
		private DrameNex.Button lastNameKeyBoardButton;
		private DrameNex.Button accountKeyBoardButton;
		private DrameNex.Button passwordKeyBoardButton;
		private DrameNex.Button confirmPasswordKeyBoardButton;
	}
}
