/*
 * Form that shows a progress bar between a short message above and a longer description below;
 * Message and Description read and set the two label texts. The left soft key raises CastCancel
 * with this form when a handler is attached. The right key and PerformTranslation do nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using Shortcut = TControl.Helper.Shortcut;
using ElveVio;

namespace TControl
{
	public class ProgressBar : DefaultForm, InterfaceForm
	{
		/// <summary>
		/// When no handler is attached, the left key does nothing.
		/// </summary>
		public dvGeneralEvent CastCancel;

		private IContainer components;
        private Label shortLabel;
        private Label longLabel;
		public System.Windows.Forms.ProgressBar myProgress;

		public ProgressBar()
		{
			this.InitializeComponent();
			if (Helper.Shortcut.Data.IsRuntime)
			{
				this.PerformTranslation();
			}
		}

		public string Message
		{
			get
			{
				return this.shortLabel.Text;
			}
			set
			{
				this.shortLabel.Text = value;
			}
		}

		public string Description
		{
			get
			{
				return this.longLabel.Text;
			}
			set
			{
				this.longLabel.Text = value;
			}
		}

		public void LeftMenu()
		{
			if (this.CastCancel != null)
			{
				CastCancel(this);
			}
		}

		public void RightMenu()
		{
		}

		public void PerformTranslation()
		{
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
            this.myProgress = new System.Windows.Forms.ProgressBar();
            this.shortLabel = new Label();
            this.longLabel = new Label();
            this.SuspendLayout();
            // 
            // myProgress
            // 
            this.myProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.myProgress.Location = new System.Drawing.Point(3, 85);
            this.myProgress.Name = "myProgress";
            this.myProgress.Size = new System.Drawing.Size(234, 20);
            // 
            // shortLabel
            // 
            this.shortLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.shortLabel.Location = new System.Drawing.Point(3, 50);
            this.shortLabel.Name = "shortLabel";
            this.shortLabel.Size = new System.Drawing.Size(234, 33);
            this.shortLabel.Text = "label1";
            // 
            // longLabel
            // 
            this.longLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.longLabel.Location = new System.Drawing.Point(3, 107);
            this.longLabel.Name = "longLabel";
            this.longLabel.Size = new System.Drawing.Size(234, 111);
            this.longLabel.Text = "label1";
            // 
            // ProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.longLabel);
            this.Controls.Add(this.myProgress);
            this.Controls.Add(this.shortLabel);
            this.Name = "ProgressBar";
            this.Controls.SetChildIndex(this.shortLabel, 0);
            this.Controls.SetChildIndex(this.myProgress, 0);
            this.Controls.SetChildIndex(this.longLabel, 0);
            this.ResumeLayout(false);

		}
	}
}
