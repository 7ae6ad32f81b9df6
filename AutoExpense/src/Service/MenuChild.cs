/*
 * Shows a two-item menu for one service record, with "New entry" and "List" acting on either its
 * consumables or its spare parts as chosen by MenuChildType. The caller supplies the type through
 * the constructor and sets ServiceRow before either item is clicked, because both click handlers
 * read them. Each handler builds a child form, routes that form's CastClose, CastOpen and
 * CastRefresh to this form's own events, and opens it through CastOpen. Images and the caption are
 * applied only when Helper.Shortcut.Data.IsRuntime is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TControl;
using DalvoTra.Tables;
using ElveVio;

namespace AutoExpense.Service
{
	public class MenuChild : DefaultForm, InterfaceForm
	{
		private TControl.MenuItem listMenuItem;

		private TControl.MenuItem newServiceEntryMenuItem;

		/// <summary>
		/// Consumable selects the consumable path, and every other value takes the spare-part path,
		/// both for the caption and for the new entry.
		/// </summary>
		public eMenuChild MenuChildType;

		/// <summary>
		/// Must be set before "New entry" is clicked, because its IDService becomes the service key
		/// of the new line row.
		/// </summary>
		public global::DalvoTra.Tables.Service.ServiceRow ServiceRow;

		private IContainer components;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			listMenuItem = new TControl.MenuItem();
			newServiceEntryMenuItem = new TControl.MenuItem();
			SuspendLayout();
			listMenuItem.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			listMenuItem.Location = new System.Drawing.Point(13, 137);
			listMenuItem.MenuImage = null;
			listMenuItem.MenuText = "List";
			listMenuItem.Name = "listMenuItem";
			listMenuItem.Size = new System.Drawing.Size(215, 32);
			listMenuItem.Click += new EventHandler(listMenuItem_Click);
			newServiceEntryMenuItem.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			newServiceEntryMenuItem.Location = new System.Drawing.Point(13, 99);
			newServiceEntryMenuItem.MenuImage = null;
			newServiceEntryMenuItem.MenuText = "New entry";
			newServiceEntryMenuItem.Name = "newServiceEntryMenuItem";
			newServiceEntryMenuItem.Size = new System.Drawing.Size(215, 32);
			newServiceEntryMenuItem.Click += new EventHandler(newServiceEntryMenuItem_Click);
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(listMenuItem);
			Controls.Add(newServiceEntryMenuItem);
			Name = "MenuChild";
			Controls.SetChildIndex(newServiceEntryMenuItem, 0);
			Controls.SetChildIndex(listMenuItem, 0);
			ResumeLayout(false);
		}

		/// <summary>
		/// Leaves MenuChildType at the enum's default value, so the caption and handlers follow
		/// whatever that value selects.
		/// </summary>
		public MenuChild()
		{
			InitializeComponent();
			if (Helper.Shortcut.Data.IsRuntime)
			{
				PerformDesign();
				PerformTranslation();
			}
		}

		public MenuChild(eMenuChild menuChild)
		{
			InitializeComponent();
			if (Helper.Shortcut.Data.IsRuntime)
			{
				// The type is stored only at run time, so in the designer it keeps its default.
				MenuChildType = menuChild;
				PerformDesign();
				PerformTranslation();
			}
		}

		private void PerformDesign()
		{
			newServiceEntryMenuItem.MenuImage = Helper.Shortcut.Media.Image("New");
			listMenuItem.MenuImage = Helper.Shortcut.Media.Image("List");
		}

		public void LeftMenu()
		{
			// A refresh with a null source goes out before the menu closes itself, so CastRefresh
			// listeners must accept null.
			base.CastRefresh(null);
			base.CastClose(this);
		}

		/// <summary>
		/// This menu has no right-hand action.
		/// </summary>
		public void RightMenu()
		{
		}

		public void PerformTranslation()
		{
			if (Helper.Shortcut.Data.IsRuntime)
			{
				// With Consumable the caption is the translated "Menu", a space and the translated
				// "Consumable"; any other type uses "SparePart" instead.
				Text = ((MenuChildType != eMenuChild.Consumable) ? string.Format("{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Menu"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("SparePart")) : string.Format("{0} {1}", Helper.Shortcut.Data.Database.Tables.Translation.Translate("Menu"), Helper.Shortcut.Data.Database.Tables.Translation.Translate("Consumable")));
			}
		}

		private void newServiceEntryMenuItem_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (MenuChildType == eMenuChild.Consumable)
			{
				global::DalvoTra.Tables.ServiceConsumable.ServiceConsumableRow serviceConsumableRow = Helper.Shortcut.Data.Database.Tables.ServiceConsumable.NewServiceConsumableRow();
				// Links the new line to the current service before the detail form receives it.
				serviceConsumableRow.IDService = ServiceRow.IDService;
				DetailConsumable detailConsumable = new DetailConsumable(serviceConsumableRow);
				// Forwarding these events lets the detail form open, close and refresh through the
				// same host that opened this menu.
				detailConsumable.CastClose += base.CastClose;
				detailConsumable.CastOpen += base.CastOpen;
				detailConsumable.CastRefresh += base.CastRefresh;
				detailConsumable.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
				detailConsumable.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
				base.CastOpen(detailConsumable);
			}
			else
			{
				global::DalvoTra.Tables.ServiceSparePart.ServiceSparePartRow serviceSparePartRow = Helper.Shortcut.Data.Database.Tables.ServiceSparePart.NewServiceSparePartRow();
				serviceSparePartRow.IDService = ServiceRow.IDService;
				DetailServiceSparePart detailServiceSparePart = new DetailServiceSparePart(serviceSparePartRow);
				detailServiceSparePart.CastClose += base.CastClose;
				detailServiceSparePart.CastOpen += base.CastOpen;
				detailServiceSparePart.CastRefresh += base.CastRefresh;
				detailServiceSparePart.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
				detailServiceSparePart.CustomMenu.Right = Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
				base.CastOpen(detailServiceSparePart);
			}
			Cursor.Current = Cursors.Default;
		}

		private void listMenuItem_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			ListChild listChild = new ListChild();
			listChild.CastClose += base.CastClose;
			listChild.CastOpen += base.CastOpen;
			listChild.CastRefresh += base.CastRefresh;
			listChild.MenuChild = MenuChildType;
			listChild.CustomMenu.Left = Helper.Shortcut.Data.Database.Tables.Translation.Translate("Exit");
			// The list gets an empty right label, so it offers no right-hand action.
			listChild.CustomMenu.Right = "";
			// Gives the list the same type and service row that this menu holds.
			listChild.ServiceRow = ServiceRow;
			base.CastOpen(listChild);
			Cursor.Current = Cursors.Default;
		}
	}
}
