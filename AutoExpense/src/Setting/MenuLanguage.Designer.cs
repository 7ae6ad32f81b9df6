using System;
using System.Windows.Forms;

namespace AutoExpense.Setting
{
    partial class MenuLanguage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                languageComboBox.CastItemSelected -= LanguageSelected;
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.languageComboBox = new TControl.ComboBox();
            this.translationMenuItem = new TControl.MenuItem();
            this.newLanguageMenuItem = new TControl.MenuItem();
            this.SuspendLayout();
            // 
            // languageComboBox
            // 
            this.languageComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.languageComboBox.Location = new System.Drawing.Point( 13 , 81 );
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.ShowValue = false;
            this.languageComboBox.Size = new System.Drawing.Size( 215 , 31 );
            this.languageComboBox.TabIndex = 1;
            // 
            // translationMenuItem
            // 
            this.translationMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.translationMenuItem.Location = new System.Drawing.Point( 13 , 118 );
            this.translationMenuItem.MenuText = "Translation";
            this.translationMenuItem.Name = "translationMenuItem";
            this.translationMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.translationMenuItem.Click += new System.EventHandler( this.translationMenuItem_Click );
            // 
            // newLanguageMenuItem
            // 
            this.newLanguageMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.newLanguageMenuItem.Location = new System.Drawing.Point( 13 , 156 );
            this.newLanguageMenuItem.MenuText = "New language";
            this.newLanguageMenuItem.Name = "newLanguageMenuItem";
            this.newLanguageMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.newLanguageMenuItem.Click += new System.EventHandler( this.newLanguageMenuItem_Click );
            // 
            // MenuLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F , 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add( this.newLanguageMenuItem );
            this.Controls.Add( this.languageComboBox );
            this.Controls.Add( this.translationMenuItem );
            this.Name = "MenuLanguage";
            this.Controls.SetChildIndex( this.translationMenuItem , 0 );
            this.Controls.SetChildIndex( this.languageComboBox , 0 );
            this.Controls.SetChildIndex( this.newLanguageMenuItem , 0 );
            this.ResumeLayout( false );

        }

        #endregion

        private TControl.ComboBox languageComboBox;
        private TControl.MenuItem translationMenuItem;
        private TControl.MenuItem newLanguageMenuItem;
    }
}
