/*
 * Draws the selected item's title, description and optionally its value, and lets the user pick
 * another item from a Menu opened through the image button. The control never shows the list
 * itself: the button builds a Menu filled from ComboItems and hands it to CastOpen listeners,
 * which display it. When the menu reports a choice through its CastRefresh, ItemSelected notifies
 * CastItemSelected and then looks the chosen value up in ComboItems to set the selection. Setting
 * the selection does not repaint, so the drawn text changes only at the next paint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TControl.Helper;

namespace TControl
{
    /// <summary>
    /// Displays a selectable item and opens a list to choose from
    /// </summary>
    public partial class ComboBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Opening the combo
        /// </summary>
        public ElveVio.dvGeneralEvent CastOpen;
        /// <summary>
        /// Closing the combo
        /// </summary>
        public ElveVio.dvGeneralEvent CastClose;
        /// <summary>
        /// A new item has been selected
        /// </summary>
        public ElveVio.dvGeneralEvent CastItemSelected;
        
        public ComboBox()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Holds the last Menu built by the image button; it stays null until the button is clicked
        /// at runtime.
        /// </summary>
        private TControl.Menu menuDisplay;
        /// <summary>
        /// The getter returns this same list, and every menu built later receives that same
        /// reference as its Datasource.
        /// </summary>
        private List<DalvoTra.ComboItem> comboItems;
        /// <summary>
        /// Gets or sets the combo items.
        /// </summary>
        /// <value>The items.</value>
        public List<DalvoTra.ComboItem> ComboItems
        {
            get { return comboItems; }
            set { comboItems = value; }
        }

        private DalvoTra.ComboItem selectedItem;
        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public DalvoTra.ComboItem SelectedItem
        {
            get { return selectedItem; }
            set {
                selectedItem = value;
            }
        }

        /// <summary>
        /// Sets the item by value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetItemByValue(object value)
        {
            // With no list there is nothing to match, so the selection is left unchanged.
            if (ComboItems == null)
                return;

            // Items are matched by Equals on their Value; when several match the first in list
            // order wins, and when none match the selection stays as it was.
            var items = ComboItems.Where(item => Equals(item.Value, value));

            if (items.Count() > 0)
            {
                SelectedItem = items.First();
            }            
        }

        /// <summary>
        /// Gets the item by value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The combo item with the value</returns>
        public DalvoTra.ComboItem GetItemByValue(object value)
        {
            if (ComboItems == null)
                return null;

            // Items are matched by Equals on their Value, as in SetItemByValue.
            var items = ComboItems.Where(item => Equals(item.Value, value));

            if (items.Count() <= 0)
                return null;

            return items.First();
        }

        private bool showValue;
        /// <summary>
        /// Gets or sets a value indicating whether [show value].
        /// </summary>
        /// <value><c>true</c> if [show value]; otherwise, <c>false</c>.</value>
        public bool ShowValue
        {
            // When true, OnPaint draws the item's Value at the right end of the first row.
            get { return showValue; }
            set { showValue = value; }
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public new System.Drawing.Image Image
        {
            get
            {
                // The image lives only on the image button, so reading and writing pass straight
                // through to it.
                return imageButton.Image;
            }
            set
            {
                imageButton.Image = value;
            }
        }
        #endregion


        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            // Outside runtime only the base painting happens, so none of the Shortcut colours or
            // fonts are used.
            if (TControl.Helper.Shortcut.Data.IsRuntime)
            {
                System.Drawing.Rectangle displayRectangle = new System.Drawing.Rectangle(0, 0, this.Width, this.Height);

                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Helper.Shortcut.Media.ColorTextBack))
                {
                    e.Graphics.FillRectangle(brush, displayRectangle);
                }

                if (selectedItem != null)
                {
                    // With a description the height is split in halves: a 24 pixel control gives
                    // the title rectangle (1, 1, Width, 12) and the description rectangle (1, 13,
                    // Width, 12); without one the title gets the full height.
                    int rectHeight = this.Height;
                    if (!string.IsNullOrEmpty(selectedItem.Description))
                    {
                        rectHeight = this.Height / 2;
                    }
                    //Print the title tip
                    if (!string.IsNullOrEmpty(selectedItem.Title))
                    {
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Helper.Shortcut.Media.ColorTextFore))
                        {
                            e.Graphics.DrawString(
                                    selectedItem.Title,
                                    Shortcut.Media.FontComboTitle,
                                    brush,
                                    new System.Drawing.Rectangle(1, 1, this.Width, rectHeight));
                        }
                    }

                    //Print the description tip
                    if (!string.IsNullOrEmpty(selectedItem.Description))
                    {
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Helper.Shortcut.Media.ColorTextFore))
                        {
                            e.Graphics.DrawString(
                                    selectedItem.Description,
                                    Shortcut.Media.FontComboDescription,
                                    brush,
                                    new System.Drawing.Rectangle(1, rectHeight + 1, this.Width, rectHeight));
                        }
                    }

                    if (showValue && selectedItem.Value != null)
                    {
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Helper.Shortcut.Media.ColorTextFore))
                        {
                            // The value is measured and placed flush with the right edge: for a
                            // Width of 240 and a measured width of 30.4, x is
                            // Convert.ToInt32(209.6) = 210 and the width 30, on the same row as
                            // the title.
                            System.Drawing.SizeF drawingSize = e.Graphics.MeasureString(selectedItem.Value.ToString(), Shortcut.Media.FontComboDescription);
                            e.Graphics.DrawString(
                                selectedItem.Value.ToString(),
                                Shortcut.Media.FontComboDescription,
                                brush,
                                new System.Drawing.Rectangle((Convert.ToInt32(this.Width - drawingSize.Width)), 1, Convert.ToInt32(drawingSize.Width), rectHeight));
                        }
                    }
                }
            }
        }

        private void imageButton_Click(object sender, EventArgs e)
        {
            if (TControl.Helper.Shortcut.Data.IsRuntime)
            {
                // A fresh Menu is built on every click, with translated Cancel and OK captions.
                menuDisplay = new Menu();
                menuDisplay.CustomMenu.Left = TControl.Helper.Shortcut.Data.Database.Tables.Translation.Translate("Cancel");
                menuDisplay.CustomMenu.Right = TControl.Helper.Shortcut.Data.Database.Tables.Translation.Translate("OK");
                menuDisplay.CastRefresh += new ElveVio.dvGeneralEvent(ItemSelected);
                // Delegates are immutable, so this copies the CastClose listeners present now;
                // listeners added to this control later are not forwarded to this menu.
                menuDisplay.CastClose += CastClose;
                menuDisplay.Datasource = ComboItems;
            }
            // The menu is handed to CastOpen listeners, who decide how to show it; outside runtime
            // the argument is whatever menuDisplay already holds. With no listener nothing opens.
            if (CastOpen != null)
                CastOpen(menuDisplay);
        }

        /// <summary>
        /// Items the selected.
        /// </summary>
        /// <param name="source">The source.</param>
        private void ItemSelected(object source)
        {
            // Listeners get the raw value before the selection changes, so reading SelectedItem
            // inside CastItemSelected still gives the previous item.
            if (CastItemSelected != null)
            {
                CastItemSelected(source);
            }
            // A null value clears the selection.
            if (source == null)
            {
                selectedItem = null; return;
            }

            // The value is matched against each item's Value; the first match becomes the
            // selection, and with no match the selection is cleared.
            var items = ComboItems.Where(item => Equals(item.Value, source));

            if (items.Count() <= 0)
            {
                selectedItem = null; return;
            }

            selectedItem = items.First();
        }
    }
}
