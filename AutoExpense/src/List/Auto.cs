/*
 * Lists every auto in the Auto table, sorted by description, with its kilometres and last refresh
 * date, and lets the user add, edit and delete autos. SetDataAuto fills the list control, and
 * every change path rebuilds it by calling SetDataAuto again. Clicking an item, or choosing New or
 * Edit from the supplementary menu, opens a Detail.Auto form whose refresh event rebuilds the
 * list. Delete first guards against having no selection or selecting the currently loaded auto,
 * then opens a confirmation whose refresh event performs the deletion. Event handlers are attached
 * in the constructor only at runtime and detached in Dispose.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoExpense.List
{
    using TControl;
    using static DalvoTra.Tables.Auto;
    using EvriLix;
    using ElveVio;
    using static AutoExpense.Helper.Shortcut;

    public class Auto : DefaultList
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared icon drawn on every auto item, loaded once per rebuild.
        /// </summary>
        private Image autoImage;
        /// <summary>
        /// Translated label for kilometres, cached by SetDataAuto for the item subtitles.
        /// </summary>
        private String km;
        /// <summary>
        /// Translated label for the last refresh date, cached by SetDataAuto for the item
        /// subtitles.
        /// </summary>
        private String lastRefresh;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Detaches the two handlers the constructor attaches, so the menu source and list
                // control no longer call into this disposed form.
                CastSupplimentarMenu -= new dvGeneralEvent(MenuEventCasted);
                listControl.SelectedItemClicked -= listControlSelectedItemClicked;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // listControl
            //
            this.listControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.listControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listControl.Dock = System.Windows.Forms.DockStyle.None;
            this.listControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.listControl.Location = new System.Drawing.Point(0, 14);
            this.listControl.Size = new System.Drawing.Size(240, 254);
            //
            // Auto
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "Auto";
            this.ResumeLayout(false);
        }
        #endregion

        public Auto()
        {
            InitializeComponent();
            
            // In the designer only the layout is set up; translation, data loading and event
            // wiring need the runtime database.
            if (Data.IsRuntime)
            {
                this.Text = String.Format("{0} {1}", Data.Database.Tables.Translation.Translate("List"), Data.Database.Tables.Translation.Translate("Auto"));
                this.BackColor = Media.ColorListBack;
                SetDataAuto();
                CastSupplimentarMenu += MenuEventCasted;
                listControl.SelectedItemClicked += listControlSelectedItemClicked;
            }
        }

        private void SetDataAuto()
        {
            // Clearing first lets this method serve as the refresh after edits and deletions
            // without duplicating items.
            listControl.Clear();
            // Item height scales with the form's height using integer division, e.g. a height of
            // 240 gives 240 / 8 + 10 = 40.
            listControl.ItemHeight = base.Bounds.Height / 8 + 10;
            km = Data.Database.Tables.Translation.Translate("KM");
            lastRefresh = Data.Database.Tables.Translation.Translate("LastRefresh");
            autoImage = Media.Image("Auto");

            var sortedAutos = Data.Database.Tables.Auto.Rows.OrderBy(autos=>autos.Description);
            foreach (var auto in sortedAutos)
            {
                // The subtitle reads like "KM:value; LastRefresh:date" using the translated
                // labels, and the auto's ID is stored as the item value that edit, delete and
                // click handlers later cast to long.
                listControl.AddItem(auto.Description, String.Format("{0}:{1}; {2}:{3}",km,auto.KM,lastRefresh,auto.LastRefresh.ToString(Data.DateShortFormat)), autoImage, auto.IDAuto);
                auto.ListAttached = true;
            }
            // Summary row counting all rows in the Auto table, added with a colour and no ID,
            // unlike the auto items.
            listControl.AddItem(String.Format("{0} {1}: {2}", Data.Database.Tables.Translation.Translate("Total"), Data.Database.Tables.Translation.Translate("Records"), Data.Database.Tables.Auto.Rows.Count), String.Empty, Media.ColorListTotal);
            // Empty trailing item added after the total row.
            listControl.AddItem(String.Empty, String.Empty, null);
        }

        private void EditAuto(long idAuto)
        {
            AutoRow autoRow = null;
            // A positive ID loads the existing row; zero or negative, as the New menu passes with
            // -1, creates a fresh row instead.
            if (idAuto > 0)
            {
                autoRow = Data.Database.Tables.Auto.FindByID(idAuto);
            }
            else
            {
                autoRow = Data.Database.Tables.Auto.NewAutoRow();
            }

            Detail.Auto form = new Detail.Auto(autoRow);
            form.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
            form.CustomMenu.Right = Data.Database.Tables.Translation.Translate("Save");
            form.CastClose += this.CastClose;
            form.CastOpen += this.CastOpen;
            // When the detail form raises its refresh event, the list is rebuilt so saved changes
            // appear.
            form.CastRefresh += this.RefreshAutoRow;
            this.CastOpen(form);
        }

        private void DeleteAuto()
        {
            // Nothing selected, or an item without an ID, only shows a warning.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value == null)
            {
                MessageInput warning = new MessageInput(Data.Database.Tables.Translation.Translate("Warning"), Data.Database.Tables.Translation.Translate("YouHaventSpecifyValue"), MessageInput.eTypeMessage.Warning);
                warning.CustomMenu.Right = "OK";
                warning.CastClose += this.CastClose;
                this.CastOpen(warning);
            }
            else if((long)listControl.SelectedItem.Value == Data.Auto.IDAuto)
            {
                // The auto currently loaded in Data.Auto is compared by ID and refused deletion.
                MessageInput info = new MessageInput(Data.Database.Tables.Translation.Translate("Warning"), Data.Database.Tables.Translation.Translate("CurrentLoadedAutoCanNotBeDeleted"), MessageInput.eTypeMessage.Warning);
                info.CustomMenu.Right = "OK";
                info.CastClose += this.CastClose;
                this.CastOpen(info);
            }
            else
            {
                // The wait cursor covers only building and opening the confirmation; the deletion
                // itself happens later in AutoDeleteConfirmation.
                Cursor.Current = Cursors.WaitCursor;
                MessageInput confirmDelete = new MessageInput(Data.Database.Tables.Translation.Translate("Confirmation"), String.Format(Data.Database.Tables.Translation.Translate("ConfirmDeleteWithInheritedData"), listControl.SelectedItem.Title), MessageInput.eTypeMessage.Information);
                confirmDelete.CustomMenu.Left = Data.Database.Tables.Translation.Translate("Cancel");
                confirmDelete.CustomMenu.Right = Data.Database.Tables.Translation.Translate("OK");
                confirmDelete.CastClose += this.CastClose;
                // The confirmation's response arrives through its refresh event, which carries the
                // chosen eResponse to AutoDeleteConfirmation.
                confirmDelete.CastRefresh += this.AutoDeleteConfirmation;
                this.CastOpen(confirmDelete);
                Cursor.Current = Cursors.Default;
            }
        }

        private void AutoDeleteConfirmation(object source)
        {
            // Any response other than Left (Cancel) is treated as confirmation.
            MessageInput.eResponse response = (MessageInput.eResponse)source;
            if (response == MessageInput.eResponse.Left)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            // The ID is read from the list's selection at the moment the response arrives, not
            // captured when the dialog was opened.
            AutoRow autoRow = Data.Database.Tables.Auto.FindByID((long)listControl.SelectedItem.Value);
            if (autoRow != null)
            {
                Data.Database.Tables.Auto.Delete(autoRow);
            }

            // The list is rebuilt even when no row was found, keeping the display and its total
            // consistent with the table.
            SetDataAuto();
            Cursor.Current = Cursors.Default;
        }

        private void listControlSelectedItemClicked(object sender, EventArgs e)
        {
            // Clicks on items without an ID are ignored.
            if (listControl.SelectedItem == null || listControl.SelectedItem.Value==null)
            {
                return;
            }
            EditAuto((long)listControl.SelectedItem.Value);
        }

        private void RefreshAutoRow(object source)
        {
            SetDataAuto();
        }

        private void MenuEventCasted(object source)
        {
            // The menu event's source is the chosen eSuplimentMenu value; values other than the
            // three handled cases do nothing.
            eSuplimentMenu eSuplimentMenuSelected = (eSuplimentMenu)source;
            switch (eSuplimentMenuSelected)
            {
                case eSuplimentMenu.New:
                    EditAuto(-1);
                    break;
                case eSuplimentMenu.Edit:
                    // Edit with no selection does nothing, whereas Delete shows a warning in the
                    // same situation.
                    if (listControl.SelectedItem != null && listControl.SelectedItem.Value != null)
                    {
                        EditAuto((long)listControl.SelectedItem.Value);
                    }
                    break;
                case eSuplimentMenu.Delete:
                    DeleteAuto();
                    break;
            }
        }
    }
}
