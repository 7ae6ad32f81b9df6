using TControl;

namespace AutoExpense.Service
{
    partial class DetailServiceSparePart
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
            this.sparePartLabel = new TControl.Label();
            this.amountLabel = new TControl.Label();
            this.amountNumericBox = new TControl.NumericBox();
            this.sparePartComboBox = new TControl.ComboBox();
            this.amountKeyBoardButton = new DrameNex.Button();
            this.SuspendLayout();
            // 
            // sparePartLabel
            // 
            this.sparePartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sparePartLabel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.sparePartLabel.ForeColor = System.Drawing.Color.White;
            this.sparePartLabel.Location = new System.Drawing.Point(3, 92);
            this.sparePartLabel.Name = "sparePartLabel";
            this.sparePartLabel.Size = new System.Drawing.Size(234, 17);
            this.sparePartLabel.Text = "Spare part";
            // 
            // amountLabel
            // 
            this.amountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.amountLabel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.amountLabel.ForeColor = System.Drawing.Color.White;
            this.amountLabel.Location = new System.Drawing.Point(3, 139);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new System.Drawing.Size(234, 17);
            this.amountLabel.Text = "Amount";
            // 
            // amountNumericBox
            // 
            this.amountNumericBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.amountNumericBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.amountNumericBox.Location = new System.Drawing.Point(3, 156);
            this.amountNumericBox.Name = "amountNumericBox";
            this.amountNumericBox.Size = new System.Drawing.Size(104, 23);
            this.amountNumericBox.TabIndex = 22;
            // 
            // sparePartComboBox
            // 
            this.sparePartComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sparePartComboBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.sparePartComboBox.Location = new System.Drawing.Point(3, 109);
            this.sparePartComboBox.Name = "sparePartComboBox";
            this.sparePartComboBox.ShowValue = false;
            this.sparePartComboBox.Size = new System.Drawing.Size(234, 24);
            this.sparePartComboBox.TabIndex = 19;
            // 
            // amountKeyBoardButton
            // 
            this.amountKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.amountKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.amountKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F);
            this.amountKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.amountKeyBoardButton.GradientStart = 20;
            this.amountKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.amountKeyBoardButton.Location = new System.Drawing.Point(108, 156);
            this.amountKeyBoardButton.Name = "amountKeyBoardButton";
            this.amountKeyBoardButton.Size = new System.Drawing.Size(41, 23);
            this.amountKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.amountKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F);
            this.amountKeyBoardButton.StandardText = "Key";
            this.amountKeyBoardButton.TabIndex = 23;
            this.amountKeyBoardButton.UseBorderColor = true;
            this.amountKeyBoardButton.UseGradient = true;
            this.amountKeyBoardButton.Click += new System.EventHandler(this.amountKeyBoardButton_Click);
            // 
            // DetailServiceSparePart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.amountKeyBoardButton);
            this.Controls.Add(this.sparePartLabel);
            this.Controls.Add(this.amountLabel);
            this.Controls.Add(this.amountNumericBox);
            this.Controls.Add(this.sparePartComboBox);
            this.Name = "DetailServiceSparePart";
            this.Controls.SetChildIndex(this.sparePartComboBox, 0);
            this.Controls.SetChildIndex(this.amountNumericBox, 0);
            this.Controls.SetChildIndex(this.amountLabel, 0);
            this.Controls.SetChildIndex(this.sparePartLabel, 0);
            this.Controls.SetChildIndex(this.amountKeyBoardButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private Label sparePartLabel;
        private Label amountLabel;
        private NumericBox amountNumericBox;
        private ComboBox sparePartComboBox;
        private DrameNex.Button amountKeyBoardButton;


    }
}
