using System;
using System.Windows.Forms;

namespace AutoExpense
{
    partial class Nomenclator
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
            this.autoMenuItem = new TControl.MenuItem();
            this.driverMenuItem = new TControl.MenuItem();
            this.operatorMenuItem = new TControl.MenuItem();
            this.supplierMenuItem = new TControl.MenuItem();
            this.consumableMenuItem = new TControl.MenuItem();
            this.sparePartMenuItem = new TControl.MenuItem();
            this.SuspendLayout();
            // 
            // autoMenuItem
            // 
            this.autoMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.autoMenuItem.Location = new System.Drawing.Point( 13 , 23 );
            this.autoMenuItem.MenuImage = null;
            this.autoMenuItem.MenuText = "Auto";
            this.autoMenuItem.Name = "autoMenuItem";
            this.autoMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.autoMenuItem.Click += new System.EventHandler( this.autoMenuItem_Click );
            // 
            // driverMenuItem
            // 
            this.driverMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.driverMenuItem.Location = new System.Drawing.Point( 13 , 61 );
            this.driverMenuItem.MenuImage = null;
            this.driverMenuItem.MenuText = "Driver";
            this.driverMenuItem.Name = "driverMenuItem";
            this.driverMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.driverMenuItem.Click += new System.EventHandler( this.driverMenuItem_Click );
            // 
            // operatorMenuItem
            // 
            this.operatorMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.operatorMenuItem.Location = new System.Drawing.Point( 13 , 99 );
            this.operatorMenuItem.MenuImage = null;
            this.operatorMenuItem.MenuText = "Operator";
            this.operatorMenuItem.Name = "operatorMenuItem";
            this.operatorMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.operatorMenuItem.Click += new System.EventHandler( this.operatorMenuItem_Click );
            // 
            // supplierMenuItem
            // 
            this.supplierMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.supplierMenuItem.Location = new System.Drawing.Point( 13 , 137 );
            this.supplierMenuItem.MenuImage = null;
            this.supplierMenuItem.MenuText = "Supplier";
            this.supplierMenuItem.Name = "supplierMenuItem";
            this.supplierMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.supplierMenuItem.Click += new System.EventHandler( this.supplierMenuItem_Click );
            // 
            // consumableMenuItem
            // 
            this.consumableMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.consumableMenuItem.Location = new System.Drawing.Point( 13 , 175 );
            this.consumableMenuItem.MenuImage = null;
            this.consumableMenuItem.MenuText = "Consumable";
            this.consumableMenuItem.Name = "consumableMenuItem";
            this.consumableMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.consumableMenuItem.Click += new System.EventHandler( this.consumableMenuItem_Click );
            // 
            // sparePartMenuItem
            // 
            this.sparePartMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sparePartMenuItem.Location = new System.Drawing.Point( 13 , 213 );
            this.sparePartMenuItem.MenuImage = null;
            this.sparePartMenuItem.MenuText = "SparePart";
            this.sparePartMenuItem.Name = "sparePartMenuItem";
            this.sparePartMenuItem.Size = new System.Drawing.Size( 215 , 32 );
            this.sparePartMenuItem.Click += new System.EventHandler( this.sparePartMenuItem_Click );
            // 
            // Nomenclator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add( this.sparePartMenuItem );
            this.Controls.Add( this.consumableMenuItem );
            this.Controls.Add( this.supplierMenuItem );
            this.Controls.Add( this.operatorMenuItem );
            this.Controls.Add( this.driverMenuItem );
            this.Controls.Add( this.autoMenuItem );
            this.Name = "Nomenclator";
            this.Controls.SetChildIndex( this.autoMenuItem, 0 );
            this.Controls.SetChildIndex( this.driverMenuItem, 0 );
            this.Controls.SetChildIndex( this.operatorMenuItem, 0 );
            this.Controls.SetChildIndex( this.supplierMenuItem, 0 );
            this.Controls.SetChildIndex( this.consumableMenuItem, 0 );
            this.Controls.SetChildIndex( this.sparePartMenuItem, 0 );
            this.ResumeLayout( false );

        }

        #endregion

        private TControl.MenuItem autoMenuItem;
        private TControl.MenuItem driverMenuItem;
        private TControl.MenuItem operatorMenuItem;
        private TControl.MenuItem supplierMenuItem;
        private TControl.MenuItem consumableMenuItem;
        private TControl.MenuItem sparePartMenuItem;
    }
}
