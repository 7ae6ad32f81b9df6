/*
 * Tests of the fuel and service jobs (AutoExpense Fuel/ and Service/) through the forms as MainTarget
 * joins them: each test starts MainTarget on a fresh folder, goes through the first start to the main
 * menu, presses the soft keys and taps the lists. The licence stays Trial.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DalvoTra.Helper;
using TControl;
using ListControl = TControl.List.ListControl;
using Xunit;

namespace AutoExpense.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the constructor and Dispose wrap every test:
    /// the files are removed before it, and after it the host is disposed, the connection closed,
    /// the static Session set back and the files removed again.
    /// </summary>
    public class FuelServiceTests : IDisposable
    {
        /// <summary>
        /// Set only in FirstStart; every test reaches FirstStart through FuelMenu or ServiceMenu,
        /// so Dispose can use it without a null check.
        /// </summary>
        private MainTarget target;

        public FuelServiceTests()
        {
            // Starts each test on a folder without database or setting files, so MainTarget goes
            // through its first start.
            Clean();
        }

        public void Dispose()
        {
            // The host is disposed before the connection is closed, while Session.Database still
            // refers to the database its forms used.
            target.Dispose();
            // Has to come before Reset, which sets Session.Database to null and would leave no
            // connection to close.
            Session.Database.Connection.Close();
            Reset();
            Session.IsRuntime = false;
            // Removes the files this test's first start wrote, once the connection to the database
            // file is closed.
            Clean();
        }

        private static void Clean()
        {
            // File.Delete does nothing for a missing file, so this also works on a folder that
            // holds none of the three.
            foreach (string name in new[] { "database.db", "setting.dat", "configuration.dat" })
                File.Delete(Path.Combine(Session.AppExePath, name));
        }

        private static void Reset()
        {
            // Session is static and outlives the test, so the database, settings, protection and
            // current vehicle, driver and operator are set back; otherwise the next test would see
            // this test's rows.
            Session.Database = null;
            Session.ConnectionString = null;
            Session.DatabaseFile = null;
            Session.Setting = null;
            Session.Protect = null;
            Session.bDatabaseJustCreated = false;
            Session.AutoRow = null;
            Session.DriverRow = null;
            Session.CurrentOperatorRow = null;
            // The host's menu list is static as well; entries left in it from this test would stay
            // there for the next one.
            TControl.Helper.Session.Menus.Clear();
        }

        /// <summary>
        /// The screen the tests treat as shown is the host's first child control; it is read again
        /// after every key, since each key can open or close a screen.
        /// </summary>
        private Control Top { get { return target.Controls[0]; } }
        /// <summary>
        /// The soft keys are the host menu's items 0 and 1; PerformClick raises their Click as a
        /// press would.
        /// </summary>
        private void Left() { target.Menu.MenuItems[0].PerformClick(); }
        private void Right() { target.Menu.MenuItems[1].PerformClick(); }

        /// <summary>
        /// Expected texts go through the same translation table the forms use, so the asserts
        /// compare with what the screens build.
        /// </summary>
        private static string Translate(string key) { return Session.Database.Tables.Translation.Translate(key); }

        /// <summary>
        /// Searches all nested controls and takes the first match; a missing name throws on the
        /// index and a wrong type on the cast, which fails the test.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Click(Control control)
        {
            // OnClick is protected, so it is called through reflection; this raises Click on the
            // control as a real tap would, with no need for focus or a visible window.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Tap(ListControl list, int index)
        {
            // x is 10 and y is the middle of the row: with an ItemHeight of 30, index 2 gives 2 *
            // 30 + 15 = 75. y counts from the list's top, so this hits the row only while the list
            // shows its first row at the top.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 10, index * list.ItemHeight + list.ItemHeight / 2, 0);
            // Down and then up at the same point, as a press and release on the list.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { e });
        }

        private static string Title(ListControl list, int index)
        {
            // The tap also selects the row, so after Title the list's selection is that row, which
            // the list's Edit and Delete keys then act on.
            Tap(list, index);
            return list.SelectedItem.Title;
        }

        // A combo opens its pick list on the host; a tap there chooses.
        private void Choose(Control form, string combo, int index)
        {
            // The combo's inner control named imageButton opens the pick list, which then becomes
            // Top.
            Click(Find<Control>(Find<TControl.ComboBox>(form, combo), "imageButton"));
            // Index 0 is the pick list's first entry; in the fuel detail that gives the supplier
            // asserted as Shell.
            Tap(((TControl.Menu)Top).listControl, index);
        }

        // A list's Menu key: New (0), Edit (1) or Delete (2).
        private void ListMenu(int item)
        {
            // Right opens the list screen's menu as a TControl.Menu on the host; the tap then
            // chooses the item.
            Right();
            Tap(((TControl.Menu)Top).listControl, item);
        }

        // First start up to the main menu (English, admin/admin, a vehicle, a driver), with a fuel
        // station, a garage, a consumable and a spare part in the nomenclatures.
        private Main FirstStart()
        {
            // The protection data is loaded and the licence read before MainTarget is made, and
            // the trial limits tested below depend on it.
            Session.Protect.Load();
            Session.Licence = Session.Protect.Read("ML");
            target = new MainTarget();
            // Shown so the host builds its first screen; from here on each key press acts on
            // whatever Top is.
            target.Show();
            Left();
            Right();
            Find<TControl.TextBox>(Top, "descriptionTextBox").Text = "Dacia";
            // The vehicle starts at 12000 km; fuel entries use 12500 and services 13000, and one
            // test checks the vehicle's km afterwards.
            Find<NumericBox>(Top, "kmNumericBox").Value = 12000L;
            // Each Right from here saves the screen shown and moves on: vehicle, then driver, then
            // one more Right before Main.
            Right();
            Find<TControl.TextBox>(Top, "firstNameTextBox").Text = "Ion";
            Find<TControl.TextBox>(Top, "lastNameTextBox").Text = "Pop";
            Right();
            Right();
            // The nomenclatures are written straight to the tables, not through their forms; each
            // table is saved on its own.
            DalvoTra.Table tables = Session.Database.Tables;
            // Shell keeps the type a new supplier gets; the garage is set to Service, the type a
            // service's supplier combo is expected to offer.
            tables.Supplier.NewSupplierRow().Description = "Shell";
            var garage = tables.Supplier.NewSupplierRow();
            garage.Description = "Garage";
            garage.TypeSupplier = DalvoTra.Tables.Supplier.SupplierRow.eTypeSupplier.Service;
            tables.Supplier.Save();
            tables.Consumable.NewConsumableRow().Description = "Oil";
            tables.Consumable.Save();
            tables.SparePart.NewSparePartRow().Description = "Filter";
            tables.SparePart.Save();
            // Also checks that the first start ended on Main; IsType returns the form for the
            // callers.
            return Assert.IsType<Main>(Top);
        }

        // From the fuel menu: a new entry with the station, litres, price and amount, saved.
        private void NewFuel(Control menu, decimal liters, decimal price, decimal amount)
        {
            // The new-entry item has this name on the fuel menu and on the service menu.
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            Fuel.Detail detail = Assert.IsType<Fuel.Detail>(Top);
            Choose(detail, "supplierComboBox", 0);
            // 12500 km, above the vehicle's 12000.
            Find<NumericBox>(detail, "kmNumericBox").Value = 12500L;
            Find<NumericBox>(detail, "literNumericBox").Value = liters;
            Find<NumericBox>(detail, "priceNumericBox").Value = price;
            Find<NumericBox>(detail, "amountNumericBox").Value = amount;
            // Right saves; when the entry is accepted the detail closes and the fuel menu is Top
            // again.
            Right();
        }

        private Control FuelMenu()
        {
            Click(Find<TControl.MenuItem>(FirstStart(), "fuelMenuItem"));
            return Assert.IsType<Fuel.Menu>(Top);
        }

        private ListControl FuelList(Control menu)
        {
            Click(Find<TControl.MenuItem>(menu, "listMenuItem"));
            // The fuel list form and its ListControl, on which rows are tapped by index.
            return Find<ListControl>(Assert.IsType<Fuel.List>(Top), "listControl");
        }

        [Fact]
        public void ANewFuelEntryIsCheckedSavedForTheCurrentVehicleAndListedWithItsTotals()
        {
            Control menu = FuelMenu();
            // An empty new entry: Right does not save it and the detail stays open; Left then
            // leaves without a row.
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            Right();
            Assert.IsType<Fuel.Detail>(Top);
            Assert.Equal(0, Session.Database.Tables.Fuel.RowCount());
            Left();

            // Totals traced: 60.75 + 32 = 92.75 spent, 40.5 + 20 = 60.5 litres, 2 records.
            NewFuel(menu, 40.5m, 1.5m, 60.75m);
            NewFuel(menu, 20m, 1.6m, 32m);
            Assert.Same(menu, Top);
            ListControl list = FuelList(menu);
            // Rows 0 and 1 are the two entries and rows 2 to 4 the totals of amount, litres and
            // records; an entry's amount has no space before the currency, the total has one.
            Assert.Equal(string.Format("{0}: {1}{2}", DateTime.Now.ToString(Session.DateShortFormat), 60.75m, Translate("Currency")), Title(list, 0));
            Assert.Equal(string.Format("{0}: {1} {2}", Translate("Total"), 92.75m, Translate("Currency")), Title(list, 2));
            Assert.Equal(string.Format("{0} {1}: {2}", Translate("Total"), Translate("Liter"), 60.5m), Title(list, 3));
            Assert.Equal(string.Format("{0} {1}: {2}", Translate("Total"), Translate("Records"), 2), Title(list, 4));
            // DisplayRows was filled when the list loaded.
            var row = Session.Database.Tables.Fuel.DisplayRows[0];
            // Vehicle and driver are never asked on the detail; the entry takes the current ones
            // from Session.
            Assert.Equal(Session.AutoRow.IDAuto, row.IDAuto);
            Assert.Equal(Session.DriverRow.IDDriver, row.IdDriver);
            // The supplier picked as the combo's first entry.
            Assert.Equal("Shell", row.Supplier);
        }

        [Fact]
        public void AFuelEntryIsEditedFromTheListAndDeletedAfterTheConfirmation()
        {
            Control menu = FuelMenu();
            NewFuel(menu, 40m, 1.5m, 60m);
            ListControl list = FuelList(menu);
            // Selects the entry, then the list menu's Edit opens its detail.
            Tap(list, 0);
            ListMenu(1);
            Find<NumericBox>(Top, "amountNumericBox").Value = 61m;
            Right();
            // The same ListControl shows the new amount after Right, so the list reloads in place;
            // with one entry its total is row 1.
            Assert.Equal(string.Format("{0}: {1}{2}", DateTime.Now.ToString(Session.DateShortFormat), 61m, Translate("Currency")), Title(list, 0));
            Assert.Equal(string.Format("{0}: {1} {2}", Translate("Total"), 61m, Translate("Currency")), Title(list, 1));

            // Delete on the still selected entry, then Left on the confirmation: nothing is
            // deleted, the count stays 1.
            ListMenu(2);
            Left();
            Assert.Equal(1, Session.Database.Tables.Fuel.RowCount());
            Tap(list, 0);
            ListMenu(2);
            // The confirmation text carries the selected row's title.
            Assert.Equal(string.Format(Translate("ConfirmDeleteWithInheritedData"), list.SelectedItem.Title), Find<Control>(Top, "messageLabel").Text);
            Right();
            Assert.Equal(0, Session.Database.Tables.Fuel.RowCount());
            // With no entries left, the records total moves up to index 2 below the other two
            // totals.
            Assert.Equal(string.Format("{0} {1}: {2}", Translate("Total"), Translate("Records"), 0), Title(list, 2));
        }

        // The fuel list's total row and a service line list's summary line, picked with Edit or
        // Delete: Edit opens nothing and Delete warns as with no selection.
        [Fact]
        public void EditOnATotalRowOpensNothingAndDeleteWarns()
        {
            // On an empty list, row 0 is a total row and not an entry.
            Control menu = FuelMenu();
            ListControl list = FuelList(menu);
            Control form = Top;
            Tap(list, 0);
            // Edit on the total row leaves the list as Top.
            ListMenu(1);
            Assert.Same(form, Top);
            ListMenu(2);
            Assert.Equal(Translate("YouHaventSpecifyValue"), Find<Control>(Top, "messageLabel").Text);
            // Right closes the warning, and the two Left keys go back from the list through the
            // fuel menu to Main, which has the service item.
            Right();
            Left();
            Left();

            Click(Find<TControl.MenuItem>(Top, "serviceMenuItem"));
            Click(Find<TControl.MenuItem>(Top, "newFuelEntryMenuItem"));
            Choose(Top, "supplierComboBox", 0);
            Click(Find<Control>(Top, "nextPageImageButton"));
            // One consumable line of 10: row 0 is the line, row 1 its summary.
            list = NewLine(Top, "consumable", 10m);
            Tap(list, 1);
            ListMenu(2);
            Assert.Equal(Translate("YouHaventSpecifyValue"), Find<Control>(Top, "messageLabel").Text);
            Right();
            // The summary still shows 10, so nothing was deleted.
            Assert.Equal(string.Format("{0}: {1}{2}", Translate("Total"), 10m, Translate("Currency")), Title(list, 1));
        }

        [Fact]
        public void TheSixthNewFuelEntryOnATrialLicenceIsRefusedAndALeftEntryIsNotStored()
        {
            Control menu = FuelMenu();
            // Opening a new entry and leaving it with Left stores no row and does not count
            // towards the limit.
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            Left();
            for (int i = 0; i < 5; i++)
                NewFuel(menu, 10m, 1.5m, 15m);
            Assert.Equal(5, Session.Database.Tables.Fuel.RowCount());

            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            // The sixth new entry is refused at once with the trial limit of 5 for fuel, before
            // any detail opens.
            Assert.Equal(string.Format(Translate("ReachedLimitTrial"), Translate("Fuel"), 5), Find<Control>(Top, "messageLabel").Text);
            // Right closes the message and returns to the fuel menu.
            Right();
            Assert.Same(menu, Top);
            ListControl list = FuelList(menu);
            Tap(list, 0);
            // Editing an existing entry and saving it is allowed at the limit and adds no row.
            ListMenu(1);
            Right();
            Assert.Equal(5, Session.Database.Tables.Fuel.RowCount());
        }

        // From the service menu: a new service at the garage with its labour, a consumable of 30 and
        // a spare part of 50, each added from its list; returns the service's detail.
        private Service.Detail NewService(Control menu)
        {
            // The new-entry item on the service menu bears the same name as on the fuel menu.
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            Service.Detail detail = Assert.IsType<Service.Detail>(Top);
            Choose(detail, "supplierComboBox", 0);
            Find<NumericBox>(detail, "kmNumericBox").Value = 13000L;
            // The labour of 100; with the lines of 30 and 50 below, the service amount becomes
            // 180.
            Find<NumericBox>(detail, "laborHandNumericBox").Value = 100m;
            Click(Find<Control>(detail, "nextPageImageButton"));
            Control page = Assert.IsType<Service.DetailExt>(Top);
            // For each kind: one line, its list summary (row 1) equal to that single amount, then
            // two Left keys back through the kind's list and menu to the next page.
            foreach (string kind in new[] { "consumable", "sparePart" })
            {
                decimal amount = kind == "consumable" ? 30m : 50m;
                Assert.Equal(string.Format("{0}: {1}{2}", Translate("Total"), amount, Translate("Currency")), Title(NewLine(page, kind, amount), 1));
                Left();
                Left();
            }
            Find<TControl.TextBox>(page, "descriptionTextBox").Text = "Oil change";
            // Right on the next page goes back to the service detail, which stays open and
            // unsaved; the callers save it with another Right.
            Right();
            Assert.Same(detail, Top);
            return detail;
        }

        // From the service's next page: a line of the kind ("consumable" or "sparePart") with its
        // amount, added from the kind's list, which stays open; returns that list.
        private ListControl NewLine(Control page, string kind, decimal amount)
        {
            // The kind's button opens its menu, whose list item opens the kind's lines.
            Click(Find<Control>(page, kind + "ImageButton"));
            Click(Find<TControl.MenuItem>(Assert.IsType<Service.MenuChild>(Top), "listMenuItem"));
            ListControl list = Find<ListControl>(Assert.IsType<Service.ListChild>(Top), "listControl");
            // The lines list's New, then the kind's combo, the amount and Right to save the line.
            ListMenu(0);
            Choose(Top, kind + "ComboBox", 0);
            Find<NumericBox>(Top, "amountNumericBox").Value = amount;
            Right();
            return list;
        }

        private Control ServiceMenu()
        {
            Click(Find<TControl.MenuItem>(FirstStart(), "serviceMenuItem"));
            return Assert.IsType<Service.Menu>(Top);
        }

        [Fact]
        public void AServiceWithAConsumableAndASparePartCountsLabourAndLinesAndSetsTheVehiclesKM()
        {
            Control menu = ServiceMenu();
            Service.Detail detail = NewService(menu);
            // 100 labour + 30 consumable + 50 spare part = 180, shown on the detail before the
            // service is saved.
            Assert.Equal(180m, decimal.Parse(Find<Control>(detail, "amountDisplayValueLabel").Text));
            Right();
            Assert.Same(menu, Top);
            // Loads the services of the current vehicle from the start of today to now into
            // DisplayRows.
            Session.Database.Tables.Service.GetDataByRange(Session.AutoRow.IDAuto, DateTime.Today, DateTime.Now);
            var row = Session.Database.Tables.Service.DisplayRows[0];
            Assert.Equal(180m, row.Amount);
            Assert.Equal("Oil change", row.Description);
            // Saving the service set the vehicle's km from 12000 to the service's 13000.
            Assert.Equal(13000L, Session.AutoRow.KM);
        }

        [Fact]
        public void ALineDeletedFromTheOpenListLeavesTheTotalsAndTheServiceAmountRight()
        {
            // NewService leaves the first service's detail open.
            Service.Detail detail = NewService(ServiceMenu());
            Click(Find<Control>(detail, "nextPageImageButton"));
            // A second consumable of 15 next to the 30, so row 0 of the list is the 30.
            ListControl list = NewLine(Top, "consumable", 15m);
            Tap(list, 0);
            ListMenu(2);
            // Right confirms deleting the line of 30.
            Right();
            Assert.Equal(string.Format("{0}: {1}{2}", Translate("Total"), 15m, Translate("Currency")), Title(list, 1));
            // 100 + 15 + 50 = 165: the service amount follows the deleted line.
            Assert.Equal(165m, decimal.Parse(Find<Control>(detail, "amountDisplayValueLabel").Text));
        }

        [Fact]
        public void ASecondServicesLineListsHoldOnlyItsOwnLines()
        {
            Control menu = ServiceMenu();
            NewService(menu);
            // Saves the first service, with its lines of 30 and 50.
            Right();
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            Choose(Top, "supplierComboBox", 0);
            Click(Find<Control>(Top, "nextPageImageButton"));
            Control page = Top;
            // A summary of 10 shows that the first service's consumable of 30 is not in the second
            // service's list.
            Assert.Equal(string.Format("{0}: {1}{2}", Translate("Total"), 10m, Translate("Currency")), Title(NewLine(page, "consumable", 10m), 1));
            Left();
            Left();
            Click(Find<Control>(page, "sparePartImageButton"));
            Click(Find<TControl.MenuItem>(Top, "listMenuItem"));
            // An empty title at row 0 where the first service's spare part of 50 would be listed.
            Assert.Equal(string.Empty, Title(Find<ListControl>(Top, "listControl"), 0));
        }

        [Fact]
        public void AServiceEditedFromTheListKeepsTheEditAfterAnotherServiceIsSaved()
        {
            Control menu = ServiceMenu();
            NewService(menu);
            Right();
            Click(Find<TControl.MenuItem>(menu, "listMenuItem"));
            Tap(Find<ListControl>(Assert.IsType<Service.List>(Top), "listControl"), 0);
            ListMenu(1);
            // Labour from 100 to 70: 70 + 30 + 50 = 150.
            Find<NumericBox>(Top, "laborHandNumericBox").Value = 70m;
            Right();
            Left();
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            Choose(Top, "supplierComboBox", 0);
            // Another service with only its garage; its save must leave the first service's edit
            // as it was.
            Right();
            Session.Database.Tables.Service.GetDataByRange(Session.AutoRow.IDAuto, DateTime.Today, DateTime.Now);
            // ID 1 is the first service of the fresh database.
            Assert.Equal(150m, Session.Database.Tables.Service.FindDisplayByID(1).Amount);
        }

        [Fact]
        public void AServiceSavedWithoutAGarageStaysOpenWithItsInput()
        {
            Control menu = ServiceMenu();
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            Service.Detail detail = Assert.IsType<Service.Detail>(Top);
            Find<NumericBox>(detail, "kmNumericBox").Value = 12500L;
            // Without a garage, Right neither saves nor closes the detail.
            Right();
            Assert.Same(detail, Top);
            Assert.Equal(12500L, Find<NumericBox>(detail, "kmNumericBox").Value);
            Assert.Equal(0, Session.Database.Tables.Service.RowCount());
        }

        [Fact]
        public void ASparePartsKeyboardButtonPressedTwiceWaitsForOneAnswer()
        {
            Click(Find<TControl.MenuItem>(ServiceMenu(), "newFuelEntryMenuItem"));
            Choose(Top, "supplierComboBox", 0);
            Click(Find<Control>(Top, "nextPageImageButton"));
            Click(Find<Control>(Top, "sparePartImageButton"));
            Click(Find<TControl.MenuItem>(Top, "newServiceEntryMenuItem"));
            Service.DetailServiceSparePart detail = Assert.IsType<Service.DetailServiceSparePart>(Top);
            // Pressed twice before any answer.
            Click(Find<Control>(detail, "amountKeyBoardButton"));
            Click(Find<Control>(detail, "amountKeyBoardButton"));
            DrameNex.Keyboard.Key keyboard = TControl.Helper.Session.KeyBoard.myKeyboard;
            // Both presses leave a single handler on CastResponse, so one answer is handled once.
            Assert.Single(keyboard.CastResponse.GetInvocationList());
            // Calls the handler as the keyboard does with the typed text.
            keyboard.CastResponse("45");
            Assert.Equal(45m, Find<NumericBox>(detail, "amountNumericBox").Value);
            // The handler is taken off after the answer.
            Assert.Null(keyboard.CastResponse);
        }

        [Fact]
        public void AServiceIsDeletedWithItsLinesAndTheFourthNewServiceIsRefused()
        {
            Control menu = ServiceMenu();
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            // A new service left with Left does not count towards the limit.
            Left();
            NewService(menu);
            Right();
            Click(Find<TControl.MenuItem>(menu, "listMenuItem"));
            ListControl list = Find<ListControl>(Assert.IsType<Service.List>(Top), "listControl");
            Tap(list, 0);
            ListMenu(2);
            // Right confirms the delete.
            Right();
            Assert.Equal(0, Session.Database.Tables.Service.RowCount());
            // Loads the consumable and spare part lines of service 1, the deleted one, into
            // DisplayRows.
            Session.Database.Tables.ServiceConsumable.GetDisplayRowsByIDService(1);
            Session.Database.Tables.ServiceSparePart.GetDisplayRowsByIDService(1);
            Assert.Empty(Session.Database.Tables.ServiceConsumable.DisplayRows);
            Assert.Empty(Session.Database.Tables.ServiceSparePart.DisplayRows);
            // Left closes the list and returns to the service menu.
            Left();

            // Three services with only a garage; the one deleted above does not count, so these
            // three reach the limit.
            for (int i = 0; i < 3; i++)
            {
                Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
                Choose(Top, "supplierComboBox", 0);
                Right();
            }
            Assert.Equal(3, Session.Database.Tables.Service.RowCount());
            Click(Find<TControl.MenuItem>(menu, "newFuelEntryMenuItem"));
            // The fourth new service is refused with the trial limit of 3 for services.
            Assert.Equal(string.Format(Translate("ReachedLimitTrial"), Translate("Service"), 3), Find<Control>(Top, "messageLabel").Text);
            Right();
            Assert.Equal(3, Session.Database.Tables.Service.RowCount());
        }
    }
}
