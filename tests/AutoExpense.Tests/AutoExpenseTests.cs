/*
 * Tests of the program (AutoExpense) through its forms as MainTarget joins them: each test starts
 * MainTarget on a fresh folder (no database.db, setting.dat or configuration.dat beside the assembly),
 * presses the soft keys and taps the lists, and reads what the screens and the database show.
 * The licence stays Trial: no test uses a licence key that passes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvoTra.Helper;
using TControl;
using ListControl = TControl.List.ListControl;
using Xunit;

namespace AutoExpense.Tests
{
    /// <summary>
    /// Each test gets a new instance, so the constructor and Dispose run around every test.
    /// Together with the disabled parallelism, this keeps only one MainTarget and one set of
    /// session statics alive at a time.
    /// </summary>
    public class AutoExpenseTests : IDisposable
    {
        /// <summary>
        /// Set by Start. Every test calls Start, directly or through FirstStart, before Dispose
        /// uses it.
        /// </summary>
        private MainTarget target;

        /// <summary>
        /// Each test therefore begins with none of the three files, as on a first start.
        /// </summary>
        public AutoExpenseTests()
        {
            Clean();
        }

        public void Dispose()
        {
            // The forms are disposed and the database connection closed before Clean runs, so
            // database.db is not held open when it is deleted.
            target.Dispose();
            Session.Database.Connection.Close();
            // Reset and IsRuntime = false return the statics to the state a fresh process finds,
            // ready for the next test.
            Reset();
            Session.IsRuntime = false;
            Clean();
        }

        private static void Clean()
        {
            // File.Delete does nothing for a missing file, so Clean works whether or not the run
            // created each file.
            foreach (string name in new[] { "database.db", "setting.dat", "configuration.dat" })
                File.Delete(Path.Combine(Session.AppExePath, name));
        }

        // What a new process starts with, then Program.Main: the protect file, the licence, MainTarget.
        private void Start()
        {
            // Reset runs first, so a second Start in the same test finds no database, setting or
            // row left over from the previous MainTarget, only the files on disk.
            Reset();
            Session.Protect.Load();
            Session.Licence = Session.Protect.Read("ML");
            target = new MainTarget();
            target.Show();
        }

        private static void Reset()
        {
            // Every static the program fills is cleared here, including AutoRow, DriverRow and
            // CurrentOperatorRow, so no state carries over between starts.
            Session.Database = null;
            Session.ConnectionString = null;
            Session.DatabaseFile = null;
            Session.Setting = null;
            Session.Protect = null;
            Session.bDatabaseJustCreated = false;
            Session.AutoRow = null;
            Session.DriverRow = null;
            Session.CurrentOperatorRow = null;
            // The menus held in TControl's own static session are cleared as well; being static,
            // they would otherwise outlive the disposed target.
            TControl.Helper.Session.Menus.Clear();
        }

        /// <summary>
        /// Controls[0] is the front of the target's z-order, which the tests treat as the screen on
        /// show.
        /// </summary>
        private Control Top { get { return target.Controls[0]; } }
        /// <summary>
        /// Items 0 and 1 of the target's main menu act as the left and right soft keys.
        /// </summary>
        private void Left() { target.Menu.MenuItems[0].PerformClick(); }
        private void Right() { target.Menu.MenuItems[1].PerformClick(); }

        /// <summary>
        /// Looks keys up in the current language, so the expected texts follow whichever language
        /// the test chose.
        /// </summary>
        private static string Translate(string key) { return Session.Database.Tables.Translation.Translate(key); }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all descendants by Name. A missing control throws on [0] and a wrong type
            // throws on the cast, so the test fails at that point.
            return (T)form.Controls.Find(name, true)[0];
        }

        // Calls the control's own handler, as Windows Forms does for a click or a press on it.
        private static void Raise(Control control, string handler, EventArgs e)
        {
            // GetMethod on Control finds the protected handler, and Invoke dispatches virtually,
            // so overrides such as ListControl's OnMouseDown and OnMouseUp run.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        private static void Click(Control control) { Raise(control, "OnClick", EventArgs.Empty); }

        private static void Tap(ListControl list, int index)
        {
            // Presses and releases at the same point with no move in between, which ListControl
            // counts as a tap. For example, with ItemHeight 40 and index 2, Y = 80 + 20 = 100, and
            // (100 + offset) / 40 gives row 2 while the list is unscrolled.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 10, index * list.ItemHeight + list.ItemHeight / 2, 0);
            Raise(list, "OnMouseDown", e);
            Raise(list, "OnMouseUp", e);
        }

        // The language combo opens its pick list on the host; a tap there chooses.
        private void ChooseLanguage(Control form, int index)
        {
            // Top is cast to TControl.Menu, so the pick list must be the front screen right after
            // the click; Menu's own tap handler then passes the row's Value on and closes itself.
            Click(Find<Control>(Find<TControl.ComboBox>(form, "languageComboBox"), "imageButton"));
            Tap(((TControl.Menu)Top).listControl, index);
        }

        // A list's Menu key: New (0), Edit (1) or Delete (2).
        private void ListMenu(eSuplimentMenu item)
        {
            // Right opens the list's menu as a TControl.Menu on top, and the row tapped is the
            // numeric value of the enum.
            Right();
            Tap(((TControl.Menu)Top).listControl, (int)item);
        }

        // First start up to the main menu: English, admin/admin, a vehicle, a driver.
        private Main FirstStart()
        {
            Start();
            // Row 1 of the picker leads to Login, so the Right that follows belongs to the login.
            ChooseLanguage(Top, 1);
            Right();
            Find<TControl.TextBox>(Top, "descriptionTextBox").Text = "Dacia";
            // Setting a long makes the box's Value read back as a long.
            Find<NumericBox>(Top, "kmNumericBox").Value = 12000L;
            Right();
            Find<TControl.TextBox>(Top, "firstNameTextBox").Text = "Ion";
            Find<TControl.TextBox>(Top, "lastNameTextBox").Text = "Pop";
            // This Right stores the driver and leads to MainAuto, whose own Right then opens Main.
            Right();
            Assert.IsType<MainAuto>(Top);
            Right();
            return Assert.IsType<Main>(Top);
        }

        /// <summary>
        /// Walks every screen of a first start in Romanian, from the five-language picker to Main.
        /// </summary>
        [Fact]
        public void FirstStartLeadsFromThePickerThroughLoginVehicleAndDriverToMainWithTheTrialBanner()
        {
            Start();
            Setting.MenuLanguage picker = Assert.IsType<Setting.MenuLanguage>(Top);
            Assert.Equal(5, Find<TControl.ComboBox>(picker, "languageComboBox").ComboItems.Count);
            ChooseLanguage(picker, 4);
            Assert.Equal("ro-RO", Session.Language);
            // Exactly one Login among the target's controls, so choosing a language does not stack
            // a second one.
            Assert.Single(target.Controls.OfType<Login>());
            Assert.IsType<Login>(Top);
            Assert.Equal("admin", Find<TControl.TextBox>(Top, "passwordTextBox").Text);

            Right();
            Assert.IsType<Detail.Auto>(Top);
            // A Right on the empty vehicle form leaves it on top; only once the description and
            // kilometres are filled does Right reach the driver form.
            Right();
            Assert.IsType<Detail.Auto>(Top);
            Find<TControl.TextBox>(Top, "descriptionTextBox").Text = "Dacia";
            Find<NumericBox>(Top, "kmNumericBox").Value = 12000L;
            Right();
            Assert.IsType<Detail.Driver>(Top);
            Find<TControl.TextBox>(Top, "firstNameTextBox").Text = "Ion";
            Find<TControl.TextBox>(Top, "lastNameTextBox").Text = "Pop";
            Right();
            // The new vehicle and driver are preselected, and the driver's title is the first and
            // last name joined by a space.
            Assert.Equal("Dacia", Find<TControl.ComboBox>(Top, "autoComboBox").SelectedItem.Title);
            Assert.Equal("Ion Pop", Find<TControl.ComboBox>(Top, "driverComboBox").SelectedItem.Title);
            Right();
            Main main = Assert.IsType<Main>(Top);
            // The texts are compared through Translate, so the checks hold in Romanian.
            Assert.Equal(Translate("LicenceTrial"), Find<TControl.Label>(main, "licenceLabel").Text);
            Assert.Equal(Translate("Nomenclator"), Find<TControl.MenuItem>(main, "nomenclatorMenuItem").MenuText);
        }

        /// <summary>
        /// Leaving the picker with Left, without choosing a language, still opens just one Login,
        /// and that Login's Right key works.
        /// </summary>
        [Fact]
        public void ThePickersExitKeyLeadsToOneLoginWithWorkingSoftKeys()
        {
            Start();
            Left();
            Assert.Single(target.Controls.OfType<Login>());
            Right();
            Assert.IsType<Detail.Auto>(Top);
        }

        [Fact]
        public void LaterStartRemembersTheLoginUntilALoginWithoutRememberAndTheLastVehicleAndDriver()
        {
            FirstStart();
            // Left on Main asks for confirmation of the exit, and a Left on that question keeps
            // Main.
            Left();
            Assert.Equal(Translate("ConfirmExit"), Find<Control>(Top, "messageLabel").Text);
            Left();
            Assert.IsType<Main>(Top);
            // The second question is answered with the other key, after which the target is
            // disposed as a closing process would dispose it.
            Left();
            Right();
            target.Dispose();

            Start();
            // The restart reads the remembered account and password from the files left on disk.
            Assert.Equal("admin", Find<TControl.TextBox>(Top, "accountTextBox").Text);
            Assert.Equal("admin", Find<TControl.TextBox>(Top, "passwordTextBox").Text);
            // Logging in with remember unchecked is what leaves the account empty on the next
            // start.
            Find<TControl.CheckBox>(Top, "rememberCheckBox").Checked = false;
            Right();
            MainAuto chooser = Assert.IsType<MainAuto>(Top);
            // The chooser preselects the vehicle and driver of the previous run.
            Assert.Equal("Dacia", Find<TControl.ComboBox>(chooser, "autoComboBox").SelectedItem.Title);
            Assert.Equal("Ion Pop", Find<TControl.ComboBox>(chooser, "driverComboBox").SelectedItem.Title);
            Right();
            // Right on the chooser makes the chosen vehicle Session.AutoRow.
            Assert.Equal("Dacia", Session.AutoRow.Description);
            Left();
            Right();
            target.Dispose();

            Start();
            Assert.Equal(string.Empty, Find<TControl.TextBox>(Top, "accountTextBox").Text);
            Assert.False(Find<TControl.CheckBox>(Top, "rememberCheckBox").Checked);
        }

        [Fact]
        public void NomenclatorAddsADriverAndDeletesItButNotTheCurrentOne()
        {
            Click(Find<TControl.MenuItem>(FirstStart(), "nomenclatorMenuItem"));
            Click(Find<TControl.MenuItem>(Assert.IsType<Nomenclator>(Top), "driverMenuItem"));
            ListControl list = Find<ListControl>(Assert.IsType<List.Driver>(Top), "listControl");
            // New opens the driver form, and Right stores Ana Bell beside Ion Pop.
            ListMenu(eSuplimentMenu.New);
            Find<TControl.TextBox>(Top, "firstNameTextBox").Text = "Ana";
            Find<TControl.TextBox>(Top, "lastNameTextBox").Text = "Bell";
            Right();
            Assert.Equal(2, Session.Database.Tables.Driver.Rows.Count);

            // Row 1 is the current driver here, so Delete is refused with a message that Right
            // dismisses.
            Tap(list, 1);
            Left();
            ListMenu(eSuplimentMenu.Delete);
            Assert.Equal(Translate("CurrentLoadedDriverCanNotBeDeleted"), Find<Control>(Top, "messageLabel").Text);
            Right();

            // Row 0 is Ana Bell; Delete asks for confirmation using her name, and Right deletes
            // her.
            Tap(list, 0);
            Left();
            ListMenu(eSuplimentMenu.Delete);
            Assert.Equal(string.Format(Translate("ConfirmDeleteWithInheritedData"), "Ana Bell"), Find<Control>(Top, "messageLabel").Text);
            Right();
            Session.Database.Tables.Driver.GetDataAll();
            Assert.Equal("Ion", Session.Database.Tables.Driver.Rows.Single().FirstName);
            // With one driver left, row 1 is the total row, whose title holds the record count.
            Tap(list, 1);
            Assert.Equal(string.Format("{0} {1}: 1", Translate("Total"), Translate("Records")), list.SelectedItem.Title);
        }

        // The total row of each nomenclature, the fines and the translations, picked with Edit or
        // Delete from the list's menu: Edit opens nothing, Delete warns as with no selection, and a
        // tap on the translations' total row opens nothing.
        [Fact]
        public void EditOnAListsTotalRowOpensNothingAndDeleteWarns()
        {
            Main main = FirstStart();
            Click(Find<TControl.MenuItem>(main, "nomenclatorMenuItem"));
            Control nomenclator = Top;
            // The second tuple item is the index of the total row: one record each for the
            // vehicle, driver and operator from the first start, and none in the other lists.
            foreach (var list in new[] { Tuple.Create("auto", 1), Tuple.Create("driver", 1), Tuple.Create("operator", 1), Tuple.Create("supplier", 0),
                Tuple.Create("consumable", 0), Tuple.Create("sparePart", 0), Tuple.Create("fine", 0) })
            {
                // Fines are opened from Main; the other lists are opened from the nomenclator.
                Click(Find<TControl.MenuItem>(list.Item1 == "fine" ? main : nomenclator, list.Item1 + "MenuItem"));
                Control form = Top;
                Tap(Find<ListControl>(form, "listControl"), list.Item2);
                ListMenu(eSuplimentMenu.Edit);
                Assert.Same(form, Top);
                ListMenu(eSuplimentMenu.Delete);
                Assert.Equal(Translate("YouHaventSpecifyValue"), Find<Control>(Top, "messageLabel").Text);
                // Right dismisses the warning and Left closes the list, back to the screen the
                // next click needs.
                Right();
                Left();
            }

            Click(Find<TControl.MenuItem>(main, "settingMenuItem"));
            Click(Find<TControl.MenuItem>(Top, "languageEntryMenuItem"));
            Click(Find<TControl.MenuItem>(Top, "translationMenuItem"));
            Control translations = Top;
            // Index Rows.Count is the row after the last translation, which is the total row.
            Tap(Find<ListControl>(translations, "listControl"), Session.Database.Tables.Translation.Rows.Count);
            Assert.Same(translations, Top);
            ListMenu(eSuplimentMenu.Edit);
            Assert.Same(translations, Top);
        }

        [Fact]
        public void ACancelledNewFineAndTheFourthOnATrialLicenceAreNotStored()
        {
            Click(Find<TControl.MenuItem>(FirstStart(), "fineMenuItem"));
            ListControl list = Find<ListControl>(Assert.IsType<List.Fine>(Top), "listControl");
            // A new fine abandoned with Left stores nothing.
            ListMenu(eSuplimentMenu.New);
            Left();
            foreach (decimal amount in new[] { 20m, 30m, 40m })
            {
                ListMenu(eSuplimentMenu.New);
                Find<TControl.TextBox>(Top, "reasonTextBox").Text = "Speed";
                // Decimal amounts make the box's Value a decimal.
                Find<NumericBox>(Top, "amountNumericBox").Value = amount;
                Right();
            }
            // The three fines fill rows 0 to 2, so row 3 is the total: 20 + 30 + 40 = 90.
            Tap(list, 3);
            Assert.Equal(string.Format("{0}: {1}{2}", Translate("Total"), 90m, Translate("Currency")), list.SelectedItem.Title);
            Assert.Equal(3, Session.Database.Tables.Fine.RowCount());

            ListMenu(eSuplimentMenu.New);
            // A fourth New on the Trial licence shows the limit of 3 fines instead of a form.
            Assert.Equal(string.Format(Translate("ReachedLimitTrial"), Translate("Fine"), 3), Find<Control>(Top, "messageLabel").Text);
            Right();
            // Tapping the existing fine in row 0 and saving it with Right keeps the count at 3.
            Tap(list, 0);
            Right();
            Assert.Equal(3, Session.Database.Tables.Fine.RowCount());
        }

        [Fact]
        public void SettingsChangeTheLanguageOfOpenScreensCloneALanguageAndSetTheRounding()
        {
            Main main = FirstStart();
            Click(Find<TControl.MenuItem>(main, "settingMenuItem"));
            Control settings = Top;
            Click(Find<TControl.MenuItem>(settings, "languageEntryMenuItem"));
            Control languages = Top;
            // Row 2 of the pick list is fr-FR. Checking that Settings now translates to something
            // else makes the next two asserts prove a real change.
            ChooseLanguage(languages, 2);
            Assert.Equal("fr-FR", Session.Language);
            Assert.NotEqual("Settings", Translate("Settings"));
            // Screens that are already open, the settings form and Main's menu, show the new
            // language at once.
            Assert.Equal(Translate("Settings"), settings.Text);
            Assert.Equal(Translate("Setting"), Find<TControl.MenuItem>(main, "settingMenuItem").MenuText);

            // A new language named es-ES adds a sixth entry to the combo on the same form.
            Click(Find<TControl.MenuItem>(languages, "newLanguageMenuItem"));
            Find<Control>(Top, "inputTextBox").Text = "es-ES";
            Right();
            Assert.Equal(6, Find<TControl.ComboBox>(languages, "languageComboBox").ComboItems.Count);
            Left();

            Click(Find<TControl.MenuItem>(settings, "convertMenuItem"));
            // Right stores 3 as RoundBy and returns to the settings form.
            Find<NumericBox>(Top, "roundByNumericBox").Value = 3;
            Right();
            Assert.Equal(3, Session.RoundBy);
            Assert.Same(settings, Top);
        }

        [Fact]
        public void TheLicenceFormRefusesAWrongKeyAndClosesAfterThreeTries()
        {
            Click(Find<TControl.MenuItem>(FirstStart(), "aboutUsMenuItem"));
            Control about = Top;
            Click(Find<TControl.MenuItem>(about, "licenceMenuItem"));
            Licence licence = Assert.IsType<Licence>(Top);
            Find<TControl.TextBox>(licence, "codeTextBox").Text = "NOT-A-KEY";
            // Each of the three tries shows LicenceNotValid, and Right dismisses the message.
            for (int i = 0; i < 3; i++)
            {
                Click(Find<TControl.MenuItem>(licence, "codeMenuItem"));
                Assert.Equal(Translate("LicenceNotValid"), Find<Control>(Top, "messageLabel").Text);
                Right();
            }
            // The fourth try closes the licence form and returns to About, and the licence stays
            // Trial.
            Click(Find<TControl.MenuItem>(licence, "codeMenuItem"));
            Assert.Same(about, Top);
            Assert.Equal("Trial", Session.Licence);
        }
    }
}
