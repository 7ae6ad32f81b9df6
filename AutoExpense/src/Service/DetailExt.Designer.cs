using System;
using System.Windows.Forms;
using AutoExpense.Helper;

namespace AutoExpense.Service
{
    partial class DetailExt
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.commentKeyBoardButton = new DrameNex.Button();
            this.sparePartImageButton = new DrameNex.Button();
            this.consumableImageButton = new DrameNex.Button();
            this.isDoneCheckBox = new TControl.CheckBox();
            this.descriptionTextBox = new TControl.TextBox();
            this.SuspendLayout();
            //
            // commentKeyBoardButton
            //
            this.commentKeyBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.commentKeyBoardButton.BorderColor = System.Drawing.Color.Silver;
            this.commentKeyBoardButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.commentKeyBoardButton.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.commentKeyBoardButton.GradientStart = 20;
            this.commentKeyBoardButton.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.commentKeyBoardButton.Location = new System.Drawing.Point(191, 90);
            this.commentKeyBoardButton.Name = "commentKeyBoardButton";
            this.commentKeyBoardButton.Size = new System.Drawing.Size(41, 24);
            this.commentKeyBoardButton.StandardColor = System.Drawing.Color.WhiteSmoke;
            this.commentKeyBoardButton.StandardFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.commentKeyBoardButton.StandardText = "Key";
            this.commentKeyBoardButton.TabIndex = 70;
            this.commentKeyBoardButton.UseBorderColor = true;
            this.commentKeyBoardButton.UseGradient = true;
            this.commentKeyBoardButton.Click += new System.EventHandler(this.commentHandKeyBoardButton_Click);
            //
            // sparePartImageButton
            //
            this.sparePartImageButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sparePartImageButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.sparePartImageButton.Location = new System.Drawing.Point(129, 154);
            this.sparePartImageButton.Name = "sparePartImageButton";
            this.sparePartImageButton.Size = new System.Drawing.Size(103, 24);
            this.sparePartImageButton.StandardColor = System.Drawing.Color.Black;
            this.sparePartImageButton.TabIndex = 69;
            this.sparePartImageButton.Text = "Sparepart";
            //
            // consumableImageButton
            //
            this.consumableImageButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.consumableImageButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.consumableImageButton.Location = new System.Drawing.Point(8, 154);
            this.consumableImageButton.Name = "consumableImageButton";
            this.consumableImageButton.Size = new System.Drawing.Size(103, 24);
            this.consumableImageButton.StandardColor = System.Drawing.Color.Black;
            this.consumableImageButton.TabIndex = 68;
            this.consumableImageButton.Text = "Consumable";
            //
            // isDoneCheckBox
            //
            this.isDoneCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.isDoneCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.isDoneCheckBox.ForeColor = System.Drawing.Color.White;
            this.isDoneCheckBox.Location = new System.Drawing.Point(8, 90);
            this.isDoneCheckBox.Name = "isDoneCheckBox";
            this.isDoneCheckBox.Size = new System.Drawing.Size(183, 24);
            this.isDoneCheckBox.TabIndex = 67;
            this.isDoneCheckBox.Text = "Is done";
            //
            // descriptionTextBox
            //
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.descriptionTextBox.Location = new System.Drawing.Point(8, 116);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(224, 37);
            this.descriptionTextBox.TabIndex = 66;
            //
            // DetailExt
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.commentKeyBoardButton);
            this.Controls.Add(this.sparePartImageButton);
            this.Controls.Add(this.consumableImageButton);
            this.Controls.Add(this.isDoneCheckBox);
            this.Controls.Add(this.descriptionTextBox);
            this.Name = "DetailExt";
            this.Controls.SetChildIndex(this.descriptionTextBox, 0);
            this.Controls.SetChildIndex(this.isDoneCheckBox, 0);
            this.Controls.SetChildIndex(this.consumableImageButton, 0);
            this.Controls.SetChildIndex(this.sparePartImageButton, 0);
            this.Controls.SetChildIndex(this.commentKeyBoardButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private DrameNex.Button commentKeyBoardButton;
        public TControl.TextBox descriptionTextBox;
        public DrameNex.Button sparePartImageButton;
        public DrameNex.Button consumableImageButton;
        public TControl.CheckBox isDoneCheckBox;
    }
}
