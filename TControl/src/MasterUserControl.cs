/*
 * Base control that exposes four public dvGeneralEvent delegates for owners to assign, and sets up
 * DPI autoscaling at a 66x13 default size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Shortcut = TControl.Helper.Shortcut;
using TControl.List;
using DalvoTra;
using ElveVio;

namespace TControl
{
	public class MasterUserControl : UserControl
	{
		/// <summary>
		/// These are plain public fields rather than events, so any holder can overwrite or invoke
		/// them, and invoking one while it is unassigned throws a NullReferenceException.
		/// </summary>
		public dvGeneralEvent CastOpen;
		public dvGeneralEvent CastClose;
        public dvGeneralEvent CastRefresh;
		public dvGeneralEvent CastContextMenu;

		private IContainer components;

		public MasterUserControl()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Name = "MasterUserControl";
			base.Size = new System.Drawing.Size(66, 13);
			base.ResumeLayout(false);
		}
	}
}
