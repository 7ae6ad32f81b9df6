/*
 * Lists the fines of the current auto and driver, newest first, adds summary rows beneath them,
 * and turns clicks and menu choices into editing or deleting. The constructor fills the list once
 * and attaches the handlers. SetDataFine reloads the table and rebuilds the whole list, and it
 * runs again after a detail screen refreshes or a delete is confirmed. Detail and message screens
 * get this list's CastOpen and CastClose, so the host opens and closes them. Each fine row carries
 * its ID as the item value, and the handlers skip any item whose Value is null.
 */
namespace AutoExpense.List {
	using System;
	using System.Windows.Forms;
	using System.Linq;
	using System.Drawing;
	using ElveVio;
	using TControl;
	using DalvoTra;
	using DalvoTra.Tables;
	using static AutoExpense.Helper.Shortcut;
	using AutoExpense.Detail;

	public class Fine : DefaultList {
		#region "Attributes Fine"

		/// <summary>
		/// Loaded again on each rebuild and shared by every fine row in the list.
		/// </summary>
		Image fineImage;
		#endregion
		#region "Designer generated code"
		/// Required designer variable.
		System.ComponentModel.IContainer components = null;
		#endregion

		#region "Constructor"
		public Fine() {
			InitializeComponent();
			// Outside runtime only the designer layout is built, with no data loaded and no
			// handlers attached.
			if (Data.IsRuntime) {
				this.Text = string.Format("{0} {1}", Data.Database.Tables.Translation.Translate("List"), Data.Database.Tables.Translation.Translate("Fine"));
				this.BackColor = Media.ColorListBack;

				SetDataFine();
				#region "Event attached"
				CastSupplimentarMenu += new dvGeneralEvent(MenuEventCasted);
				listControl.SelectedItemClicked += new EventHandler(listControlSelectedItemClicked);
				#endregion
			}
		}
		#endregion
		#region "Method"
		#region "Method (Fine)"
		/// <summary>
		/// Set data fine in the List
		/// </summary>
		void SetDataFine() {
			Cursor.Current = Cursors.WaitCursor;
			listControl.Clear();
			// Integer division on the form height, for example 320 / 8 + 15 = 55 pixels per item.
			listControl.ItemHeight = this.Bounds.Height / 8 + 15;
			string currency = Data.Database.Tables.Translation.Translate("Currency");
			// Fills the Fine table for the current auto and driver IDs; every query below reads
			// its Rows.
			Data.Database.Tables.Fine.GetDataByArguments(Data.Auto.IDAuto, Data.Driver.IDDriver);
			fineImage = Media.Image("Fine");

			// Sorted by date descending, so the newest fine comes first.
			var orderQuery = from fines in Data.Database.Tables.Fine.Rows
							 orderby fines.date descending
							 select fines;
			foreach (DalvoTra.Tables.Fine.FineRow fine in orderQuery) {
				listControl.AddItem(string.Format("{0}: {1}{2}", fine.Date.ToString(Data.DateShortFormat), fine.Amount, currency), fine.Reason, fineImage, fine.IDFine);
				fine.ListAttached = true;
			}
			// The total row with minimum, maximum and average is added only when there is at least
			// one fine; with amounts 20, 50 and 30 it shows total 100, min 20, max 50 and avg
			// 33.33….
			if (Data.Database.Tables.Fine.Rows.Count > 0) {
				listControl.AddItem(string.Format("{0}: {1}{2}", Data.Database.Tables.Translation.Translate("Total"), (from a in Data.Database.Tables.Fine.Rows
																													  select a.Amount).Sum(), currency),
					string.Format("{0}:{1};{2}:{3};{4}:{5}",
					Data.Database.Tables.Translation.Translate("Min"), (from a in Data.Database.Tables.Fine.Rows select a.Amount).Min(),
					Data.Database.Tables.Translation.Translate("Max"), (from a in Data.Database.Tables.Fine.Rows select a.Amount).Max(),
					Data.Database.Tables.Translation.Translate("Avg"), (from a in Data.Database.Tables.Fine.Rows select a.Amount).Average()), Media.ColorListTotal);
			}
			// The record count row is always added, even when there are no fines.
			listControl.AddItem(string.Format("{0} {1}: {2}", Data.Database.Tables.Translation.Translate("Total"), Data.Database.Tables.Translation.Translate("Records"), Data.Database.Tables.Fine.Rows.Count), string.Empty, Media.ColorListTotal);
			listControl.AddItem(string.Empty, string.Empty);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// An ID greater than zero looks up an existing row; zero or less, such as the -1 from the
		/// New menu, creates a new row dated now.
		/// </summary>
		void EditFine(long idFine) {
			DalvoTra.Tables.Fine.FineRow fine = null;
			if (idFine > 0) {
				fine = Data.Database.Tables.Fine.FindByID(idFine);
			} else {
				fine = Data.Database.Tables.Fine.NewFineRow();
				fine.date = DateTime.Now;
			}
			Detail.Fine detFine = new Detail.Fine(fine);
			detFine.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
			detFine.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
			
			// Forwarding these events lets the detail screen open further screens and close itself
			// through the same host as this list.
			detFine.CastClose += CastClose;
			detFine.CastOpen += CastOpen;
			// Any refresh from the detail rebuilds the whole list instead of updating one item.
			detFine.CastRefresh += new dvGeneralEvent(RefreshFineRow);
			// The detail screen is opened only when LicenceTrial returns true.
			if (detFine.LicenceTrial()) {
				CastOpen(detFine);
			}
		}

		void DeleteFine() {
			// With nothing selected, or a summary or blank row, only a warning is shown and nothing
			// is deleted.
			if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null) {
				MessageInput msg = new MessageInput(Data.Database.Tables.Translation.Translate("Warning"),
							Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"), MessageInput.eTypeMessage.Warning);
				msg.CustomMenu.Right = "OK";
				msg.CastClose += CastClose;
				CastOpen(msg);
			} else {
				Cursor.Current = Cursors.WaitCursor;
				var msg = new MessageInput(Data.Database.Tables.Translation.Translate("Confirmation"),
					string.Format(Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title), MessageInput.eTypeMessage.Information);
				msg.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
				msg.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
				msg.CastClose += CastClose;
				// The removal happens later, in FineDeleteConfirmation, when the message casts its
				// response.
				msg.CastRefresh += new dvGeneralEvent(FineDeleteConfirmation);
				CastOpen(msg);
				Cursor.Current = Cursors.Default;
			}
		}

		void FineDeleteConfirmation(object source) {
			MessageInput.eResponse response = (MessageInput.eResponse)source;
			// Only Left (Cancel) stops the delete, and any other response goes ahead.
			if (response == MessageInput.eResponse.Left) return;

			Cursor.Current = Cursors.WaitCursor;
			// Reads the selection at confirmation time and casts its value to the fine's ID.
			var fine = Data.Database.Tables.Fine.FindByID((long)listControl.SelectedItem.Value);
			// If the row is no longer found, nothing is deleted, but the list is still rebuilt.
			if (fine != null) {
				Data.Database.Tables.Fine.Delete(fine);
			}
			SetDataFine();
			Cursor.Current = Cursors.Default;

		}


		#endregion
		#region "Code event handler"
		/// <summary>
		/// Show detail fine when one item in the List is clicked
		/// </summary>
		void listControlSelectedItemClicked(object sender, EventArgs e) {
			// Items without a value, such as the summary and blank rows, do nothing when clicked.
			if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null) {
				return;
			}
			EditFine((long)listControl.SelectedItem.Value);
		}
		/// <summary>
		/// Refresh data fine from detail
		/// </summary>
		/// <param name="source"></param>
		void RefreshFineRow(object source) {
			SetDataFine();
		}
		/// <summary>
		/// On menu event casted
		/// </summary>
		/// <param name="source"></param>
		void MenuEventCasted(object source) {
			// The source is the menu entry that was chosen; entries other than these three are
			// ignored.
			eSuplimentMenu idSuplimentMenu = (eSuplimentMenu)source;

			switch (idSuplimentMenu) {
				case eSuplimentMenu.New:
					// -1 makes EditFine create a new row.
					EditFine(-1);
					break;
				case eSuplimentMenu.Edit:
					if (listControl.SelectedItem != null && listControl.SelectedItem.Value != null) {
						EditFine((long)listControl.SelectedItem.Value);
					}
					break;
				case eSuplimentMenu.Delete:
					DeleteFine();
					break;
			}
		}
		#endregion

		#endregion
		#region "Clean up any resource being used"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				// Handlers are detached before the components are disposed.
				CastSupplimentarMenu -= new dvGeneralEvent(MenuEventCasted);
				listControl.SelectedItemClicked -= listControlSelectedItemClicked;
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region "Designer generated code"
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		void InitializeComponent() {
			this.SuspendLayout();
			// 
			// listControl
			// 
			this.listControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listControl.BorderStyle = BorderStyle.FixedSingle;
			this.listControl.Dock = DockStyle.None;
			this.listControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.listControl.Location = new Point(0, 14);
			this.listControl.Size = new System.Drawing.Size(240, 254);
			// 
			// Auto
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Name = "Auto";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
