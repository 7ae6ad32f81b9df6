using System;
using System.Windows.Forms;
using System.Drawing;
using TControl;
using ElveVio;
using static AutoExpense.Helper.Shortcut;
using AutoExpense.Detail;
using DalvoTra;

namespace AutoExpense {
	/// <summary>
	/// A message form with an icon, a text and two menu answers. The chosen answer is sent through
	/// CastRefresh.
	/// </summary>
	public class DisplayMessage : DefaultForm, InterfaceForm {
		/// <summary>
		/// Type of message icon
		/// </summary>
		public enum eTypeMessage {
			///<summary>
			/// Display message type Information
			///</summary>
			Information,
			///<summary>
			/// Display message type Warning
			///</summary>
			Warning,
			///<summary>
			/// Display message type Success
			///</summary>
			Success,
			///<summary>
			/// Display message type Error
			///</summary>
			Error,
		}

		/// <summary>
		/// Response Message Event
		/// </summary>
		public enum eTypeResponse {
			/// <summary>
			/// Event Clicked on Left Menu
			/// </summary>
			LeftMenu,
			/// <summary>
			/// Event Clicked on Right Menu
			/// </summary>
			RightMenu
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		System.ComponentModel.IContainer components = null;
		TControl.ImageButton imageButton1;
		TControl.Label descriptionLabel;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
            this.imageButton1 = new TControl.ImageButton();
            this.descriptionLabel = new TControl.Label();
            this.SuspendLayout();
            // 
            // imageButton1
            // 
            this.imageButton1.Image = null;
            this.imageButton1.Location = new System.Drawing.Point(3, 27);
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.Size = new System.Drawing.Size(24, 24);
            this.imageButton1.TabIndex = 0;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(33, 27);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(204, 241);
            this.descriptionLabel.Text = "label1";
            // 
            // DisplayMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.imageButton1);
            this.Name = "DisplayMessage";
            this.ResumeLayout(false);
		}
		#endregion

		#region "Constructor"
		/// <summary>
		/// Display custom message.
		/// </summary>
		/// <param name="title">The title of the display message</param>
		/// <param name="description">Define the description of the display message</param>
		/// <param name="typeMessage">Define icon of the message</param>
		public DisplayMessage(string title, string description, eTypeMessage typeMessage) {
			InitializeComponent();
			// Runtime setup is skipped in the designer.
			if (Data.IsRuntime) {
				this.BackColor = Media.ColorListBack;
				descriptionLabel.ForeColor = Media.ColorLabelFore;
				this.Text = title;
				descriptionLabel.Text = description;
				// The icon is looked up by the enum name, so Warning loads Media.Image("Warning").
				// Each enum value needs a matching image name.
				imageButton1.Image = Media.Image(typeMessage.ToString());
			}
		}
		#endregion
		#region "Code Event Handler"
		/// <summary>
		/// On this event display message event handler clicked
		/// </summary>
		public void LeftMenu() {
			// The answer is sent before the form closes, so the listener receives it while the
			// form still exists.
			this.CastRefresh(eTypeResponse.LeftMenu);
			this.CastClose(this);
		}
		/// <summary>
		/// On this event display message event handler clicked
		/// </summary>
		public void RightMenu() {
			// The right menu answer is sent first, and then the form closes, in the same order as
			// the left menu.
			this.CastRefresh(eTypeResponse.RightMenu);
			this.CastClose(this);
		}
		#endregion
		#region "Method"
		#region "Method Translation"
		/// <summary>
		/// Perform Translation
		/// </summary>
		public void PerformTranslation() {
		}
		#endregion
		#endregion

	}
}
