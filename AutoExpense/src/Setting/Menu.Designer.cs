using System;
using System.Windows.Forms;

namespace AutoExpense.Setting
{
    partial class Menu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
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
            this.languageEntryMenuItem = new TControl.MenuItem();
            this.convertMenuItem = new TControl.MenuItem();
            this.SuspendLayout();
            // 
            // languageEntryMenuItem
            // 
            this.languageEntryMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.languageEntryMenuItem.Location = new System.Drawing.Point( 13 , 99 );
            this.languageEntryMenuItem.MenuImage = null;
            this.languageEntryMenuItem.MenuText = "Language";
            this.languageEntryMenuItem.Name = "languageEntryMenuItem";
            this.languageEntryMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.languageEntryMenuItem.Click += new System.EventHandler( this.languageEntryMenuItem_Click );
            // 
            // convertMenuItem
            // 
            this.convertMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.convertMenuItem.Location = new System.Drawing.Point( 13 , 137 );
            this.convertMenuItem.MenuImage = null;
            this.convertMenuItem.MenuText = "Convert";
            this.convertMenuItem.Name = "convertMenuItem";
            this.convertMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.convertMenuItem.Click += new System.EventHandler( this.formatMenuItem_Click );
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add( this.convertMenuItem );
            this.Controls.Add( this.languageEntryMenuItem );
            this.Name = "Menu";
            this.Controls.SetChildIndex( this.languageEntryMenuItem, 0 );
            this.Controls.SetChildIndex( this.convertMenuItem, 0 );
            this.ResumeLayout( false );

        }

        #endregion

        private TControl.MenuItem languageEntryMenuItem;
        private TControl.MenuItem convertMenuItem;
    }
}
