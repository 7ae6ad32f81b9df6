namespace AutoExpense.Setting {
	using System;
	using System.Linq;
	using ElveVio;
	using static AutoExpense.Helper.Shortcut;
	using DalvoTra;
	using TControl;
		
	public class Translation : DefaultList {

		#region "Attributes"
		string language;
		#endregion
		#region "Generated from designer"
		/// <summary>
		/// Required designer variable.
		/// </summary>
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				// The click handler is only detached when disposing and components is set.
				listControl.SelectedItemClicked -= listControl_SelectedItemClicked;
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

		}
		#endregion
		#endregion
		#region "Constructor"
		/// <summary>
		/// List of the translations of a language.
		/// </summary>
		/// <param name="language"></param>
		public Translation(string language) {
			InitializeComponent();
			this.language = language;
			// The caption shows the translated word "Language" followed by the language passed in.
			this.Text = string.Format("{0}: {1}", Data.Database.Tables.Translation.Translate("Language"), language);
			this.BackColor = Media.ColorListBack;
			SetDataTranslation();
			#region "Event attached"
			CastSupplimentarMenu += new dvGeneralEvent(MenuEventCasted);
			listControl.SelectedItemClicked += new EventHandler(listControl_SelectedItemClicked);
			#endregion
		}
		#endregion

		#region "Method"
		#region "Method (Translation)"
		/// <summary>
		/// Set data translation in the List
		/// </summary>
		void SetDataTranslation() {
			// Translations are listed in code order.
			var orderQuery = from trans in Data.Database.Tables.Translation.Rows
							 orderby trans.Code
							 select trans;
			foreach (DalvoTra.Tables.Translation.TranslationRow transRow in orderQuery) {
				// Both the title and the value hold the code, which is the key later used to find
				// the row.
				listControl.AddItem(transRow.Code, transRow.Value, transRow.Code);
				// This marks the row as shown, which RefreshTranslation uses to choose between
				// updating and adding.
				transRow.ListAttached = true;
			}
			// The record count row is always added, even when there are no translations. It and
			// the blank row carry no code.
			listControl.AddItem(string.Format("{0} {1}: {2}", Data.Database.Tables.Translation.Translate("Total"), Data.Database.Tables.Translation.Translate("Records"), Data.Database.Tables.Translation.Rows.Count), string.Empty, Media.ColorListTotal);
			listControl.AddItem(string.Empty, string.Empty);
		}

		void EditTranslation(string code) {
			DalvoTra.Tables.Translation.TranslationRow transRow = Data.Database.Tables.Translation.FindByCode(code);

			Detail.Translation detTranslation = new Detail.Translation(transRow);
			detTranslation.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
			detTranslation.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
			detTranslation.CastClose += CastClose;
			detTranslation.CastOpen += CastOpen;
			detTranslation.CastRefresh += new dvGeneralEvent(RefreshTranslation);
			CastOpen(detTranslation);
		}

		/// <summary>
		/// Refresh Translation
		/// </summary>
		/// <param name="source"></param>
		void RefreshTranslation(object source) {
			// The detail form reports the edited row as the source.
			var transRow = (DalvoTra.Tables.Translation.TranslationRow)source;
			// A row already shown updates the selected item in place, so this relies on the
			// selected item being that row.
			if (transRow.ListAttached) {
				listControl.SelectedItem.Title = transRow.Code;
				listControl.SelectedItem.Description = transRow.Value;
			} else {
				// A row not yet shown is added after the existing items, including the count row
				// and the blank row.
				listControl.AddItem(transRow.Code, transRow.Value, transRow.Code);
				transRow.ListAttached = true;
			}
		}

		#endregion
		#region "Code event handler"
		/// <summary>
		/// Detail translation after selected item clicked.
		/// </summary>
		void listControl_SelectedItemClicked(object sender, EventArgs e) {
			// The title holds the code, which is used as the lookup key; the count and blank rows
			// carry no code and are ignored.
			if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null) {
				return;
			}
			EditTranslation(listControl.SelectedItem.Title);
		}
		/// <summary>
		/// On menu event casted
		/// </summary>
		/// <param name="source">The supplementary menu clicked</param>
		void MenuEventCasted(object source) {
			eSuplimentMenu idSuplimentMenu = (eSuplimentMenu)source;
			switch (idSuplimentMenu) {
				// Edit is the only supplementary menu this list handles, and every other menu is
				// ignored.
				case eSuplimentMenu.Edit:
					if (listControl.SelectedItem != null && listControl.SelectedItem.Value != null) {
						EditTranslation((string)listControl.SelectedItem.Value);
					}
					break;
			}
		}
		#endregion

		#endregion

	}
}
