namespace TControl
{
    partial class ComboBox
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
                menuDisplay.CastRefresh -= new ElveVio.dvGeneralEvent(ItemSelected);
                menuDisplay.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.imageButton = new TControl.ImageButton();
            this.SuspendLayout();
            // 
            // imageButton
            // 
            this.imageButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageButton.Image = null;
            this.imageButton.Location = new System.Drawing.Point(217, 0);
            this.imageButton.Name = "imageButton";
            this.imageButton.Size = new System.Drawing.Size(24, 24);
            this.imageButton.TabIndex = 0;
            this.imageButton.Click += new System.EventHandler(this.imageButton_Click);
            // 
            // ComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.imageButton);
            this.Name = "ComboBox";
            this.Size = new System.Drawing.Size(240, 24);
            this.ResumeLayout(false);

        }

        #endregion

        private TControl.ImageButton imageButton;
    }
}
