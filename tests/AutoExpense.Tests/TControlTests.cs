/*
 * Exercises the TControl controls through their real Windows Forms handlers rather than through
 * public wrappers. Raise, Mouse and Tap drive input, and CountPixels checks what a control drew.
 * The two tests that build a pick list first set DalvoTra's session to a runtime in-memory
 * connection, and their finally blocks undo every setting. Each other test builds its controls
 * alone and checks results through their events and properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvoTra;
using TControl;
using ListControl = TControl.List.ListControl;
using Xunit;

namespace AutoExpense.Tests
{
    // TControl: the pick list, the combo box, the list, the number box, the message and the menu item, through the real controls.
    public class TControlTests
    {
        // Calls the control's own handler, as Windows Forms does for a press, move, release or click on it.
        static void Raise(Control control, string handler, EventArgs e)
        {
            // GetMethod finds the protected handler declared on Control, and Invoke on that
            // virtual method still runs the control's own override.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Sends a left button, single click, at x 10 and the given height, with no wheel turn.
        /// </summary>
        static void Mouse(Control control, string handler, int y)
        {
            Raise(control, handler, new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0));
        }

        /// <summary>
        /// A press and a release at one height with no move between them, which the list counts as
        /// a tap rather than a drag.
        /// </summary>
        static void Tap(Control control, int y)
        {
            Mouse(control, "OnMouseDown", y);
            Mouse(control, "OnMouseUp", y);
        }

        // Pixels of the colour between two heights of the drawn control.
        static int CountPixels(Bitmap bitmap, Color color, int top, int bottom)
        {
            // The top row is counted and the bottom row is not, so [row, 2*row) covers exactly the
            // second item.
            int count = 0;
            // Colours are compared by ToArgb because Color equality also compares names, and a
            // named colour would not match the same pixel read back from the bitmap.
            for (int y = top; y < bottom; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        count++;
            return count;
        }

        [Fact]
        public void PickListShowsItsComboItemsAndATapAnswersTheValue()
        {
            // The runtime session opens its database, and the finally block closes it and clears
            // the session, so a failing assertion leaves no state for other tests.
            DalvoTra.Helper.Session.ConnectionString = "data source=:memory:";
            DalvoTra.Helper.Session.IsRuntime = true;
            try
            {
                TControl.Menu menu = new TControl.Menu();
                object answer = null;
                bool closed = false;
                // The pick list answers the chosen item's value through CastRefresh and asks to be
                // closed through CastClose.
                menu.CastRefresh += value => answer = value;
                menu.CastClose += form => closed = true;
                menu.Datasource = new List<ComboItem> { new ComboItem("Petrol", 1L), new ComboItem("Diesel", 2L) };

                ListControl list = menu.listControl;
                int row = list.ItemHeight;
                Bitmap shot = new Bitmap(list.Width, list.Height);
                list.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                Color title = EvriLix.Helper.Session.ColorListTitleFore;
                // Only the first two rows hold title-coloured pixels, so both items are drawn and
                // nothing follows them.
                Assert.True(CountPixels(shot, title, 0, row) > 0);
                Assert.True(CountPixels(shot, title, row, 2 * row) > 0);
                Assert.Equal(0, CountPixels(shot, title, 2 * row, 3 * row));

                // A tap at 1.5 rows lands in the second row, so the answer is Diesel's value, 2L.
                Tap(list, row + row / 2);
                Assert.Equal(2L, answer);
                Assert.True(closed);
            }
            finally
            {
                DalvoTra.Helper.Session.IsRuntime = false;
                DalvoTra.Helper.Session.Database.Connection.Close();
                DalvoTra.Helper.Session.Database = null;
                DalvoTra.Helper.Session.ConnectionString = null;
            }
        }

        [Fact]
        public void ComboBoxFindsItemsByValueAndTakesTheOneTappedInItsPickListWhichSavesItsTranslationsOnClosing()
        {
            DalvoTra.Helper.Session.ConnectionString = "data source=:memory:";
            DalvoTra.Helper.Session.IsRuntime = true;
            try
            {
                // The pick list writes its translations when it closes, so the Translation table
                // must exist before it opens.
                DalvoTra.Helper.Session.Database.ExeQuery("CREATE TABLE Translation (Language TEXT, Code TEXT, Value TEXT)");
                TControl.ComboBox combo = new TControl.ComboBox();
                combo.ComboItems = new List<ComboItem> { new ComboItem("None", null), new ComboItem("Petrol", 1L), new ComboItem("Diesel", 2L) };
                // Items are matched by value, so SetItemByValue(2L) selects Diesel and
                // GetItemByValue(1L) returns the very Petrol item in the list.
                combo.SetItemByValue(2L);
                Assert.Equal("Diesel", combo.SelectedItem.Title);
                Assert.Same(combo.ComboItems[1], combo.GetItemByValue(1L));

                // With no CastOpen listener the image button opens nothing; with one it hands over the pick list.
                ImageButton button = combo.Controls.OfType<ImageButton>().Single();
                // This first click comes before any CastOpen listener is added, so menu stays
                // null.
                Raise(button, "OnClick", EventArgs.Empty);
                TControl.Menu menu = null;
                combo.CastOpen += form => menu = (TControl.Menu)form;
                // The listener disposes the pick list, which is what makes IsDisposed true after
                // the tap.
                combo.CastClose += form => ((Control)form).Dispose();
                Raise(button, "OnClick", EventArgs.Empty);

                ListControl list = menu.listControl;
                // Here the first row is None, so a tap at 1.5 rows takes Petrol.
                Tap(list, list.ItemHeight + list.ItemHeight / 2);
                Assert.Equal("Petrol", combo.SelectedItem.Title);
                Assert.True(menu.IsDisposed);
                DalvoTra.Tables.Translation translation = DalvoTra.Helper.Session.Database.Tables.Translation;
                translation.GetDataByLanguage(DalvoTra.Helper.Session.Language);
                // A Menu row for the session language shows the translations were saved when the
                // list closed.
                Assert.NotNull(translation.FindByCode("Menu"));
            }
            finally
            {
                DalvoTra.Helper.Session.IsRuntime = false;
                DalvoTra.Helper.Session.Database.Connection.Close();
                DalvoTra.Helper.Session.Database = null;
                DalvoTra.Helper.Session.ConnectionString = null;
            }
        }

        [Fact]
        public void ListFindsTheTappedItemBeyondTheFirstScreenAndRemoveItemAndClearEmptyIt()
        {
            ListControl list = new ListControl();
            list.Size = new Size(240, 200);
            list.ItemHeight = 40;
            object[] values = Enumerable.Range(0, 10).Select(i => new object()).ToArray();
            foreach (object value in values)
                list.AddItem("Title", "Description\r\nline", value);
            int clicks = 0;
            object clicked = null;
            list.SelectedItemClicked += (sender, e) => { clicks++; clicked = list.SelectedItem.Value; };

            // With rows of 40, y 50 is in row 1.
            Tap(list, 50);
            Assert.Same(values[1], clicked);

            // Ten rows of 40 in 200 pixels: a drag up shows the last five, and selects nothing.
            Mouse(list, "OnMouseDown", 195);
            Mouse(list, "OnMouseMove", 100);
            Mouse(list, "OnMouseMove", -10);
            Mouse(list, "OnMouseUp", -10);
            Assert.Equal(1, clicks);
            // 195 + 200 = 395, which is row 9.
            Tap(list, 195);
            Assert.Same(values[9], list.SelectedItem.Value);
            Assert.Equal(2, clicks);

            // The assertion expects the view to end at the last row. Nine rows fill 360, so the
            // view starts at 160, and 195 + 160 = 355 is row 8.
            list.RemoveItem(list.SelectedItem);
            Assert.Null(list.SelectedItem);
            Tap(list, 195);
            Assert.Same(values[8], list.SelectedItem.Value);

            // After Clear a tap finds no row, so it selects nothing and clicks stays at 3.
            list.Clear();
            Assert.Null(list.SelectedItem);
            Tap(list, 10);
            Assert.Null(list.SelectedItem);
            Assert.Equal(3, clicks);
        }

        [Fact]
        public void NumericBoxGivesBackTheTypeSetOrFixedAndATypedNumber()
        {
            NumericBox box = new NumericBox();
            // With no fixed type the box returns a value of the type last set: int, then long,
            // then decimal.
            box.Value = 7;
            Assert.Equal(7, (int)box.Value);
            box.Value = 120000L;
            Assert.Equal(120000L, (long)box.Value);
            box.Value = 12.5m;
            // The text follows the current culture's decimal format, as decimal.ToString gives.
            Assert.Equal(12.5m.ToString(), box.Text);
            Assert.Equal(12.5m, (decimal)box.Value);

            NumericBox km = new NumericBox();
            // A fixed type makes typed text come back as that type, here long.
            km.typeValue = typeof(long);
            km.Text = "345";
            Assert.Equal(345L, (long)km.Value);
        }

        [Fact]
        public void MessageInputAnswersTheSoftKeyAndInInputModeTheTypedText()
        {
            List<object> answers = new List<object>();
            int closed = 0;
            MessageInput message = new MessageInput("Confirmation", "Exit?");
            message.CastRefresh += answer => answers.Add(answer);
            message.CastClose += form => closed++;
            // Each soft key answers its own eResponse through CastRefresh.
            message.LeftMenu();
            message.RightMenu();
            Assert.Equal(new object[] { MessageInput.eResponse.Left, MessageInput.eResponse.Right }, answers);

            // Passing a default text opens the message in input mode, which holds a TextBox filled
            // with that text.
            MessageInput input = new MessageInput("Name", "Type it", "old", MessageInput.eTypeMessage.Information);
            input.CastRefresh += answer => answers.Add(answer);
            input.CastClose += form => closed++;
            TControl.TextBox box = input.Controls.OfType<TControl.TextBox>().Single();
            Assert.Equal("old", box.Text);
            box.Text = "new";
            input.RightMenu();
            // In input mode the right key answers an array of the response and the typed text.
            Assert.Equal(new object[] { MessageInput.eResponse.Right, "new" }, (object[])answers[2]);
            // The three soft-key presses together raise CastClose three times.
            Assert.Equal(3, closed);
        }

        [Fact]
        public void AClickOnAMenuItemsTextRaisesItsClickAndCastMouseEventAndMakesItTheOneBoldItem()
        {
            Panel menu = new Panel();
            TControl.MenuItem item = new TControl.MenuItem();
            TControl.MenuItem other = new TControl.MenuItem();
            item.MenuText = "Fuel";
            other.MenuText = "Service";
            menu.Controls.Add(item);
            menu.Controls.Add(other);
            int clicks = 0;
            object cast = null;
            item.Click += (sender, e) => clicks++;
            item.CastMouseEvent += source => cast = source;

            // The click lands on the item's inner label, which passes it on to the item's Click
            // and to CastMouseEvent with the item as source.
            Raise(item.Controls.OfType<TControl.Label>().Single(), "OnClick", EventArgs.Empty);
            Assert.Equal(1, clicks);
            Assert.Same(item, cast);
            Assert.True(item.Font.Bold);

            // Clicking a sibling in the same panel makes that sibling bold and returns the earlier
            // item to regular.
            Raise(other.Controls.OfType<TControl.Label>().Single(), "OnClick", EventArgs.Empty);
            Assert.True(other.Font.Bold);
            Assert.False(item.Font.Bold);
        }
    }
}
