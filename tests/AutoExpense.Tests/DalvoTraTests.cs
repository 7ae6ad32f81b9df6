/*
 * Tests of the data layer (DalvoTra) through Session and Database as the program joins them.
 * Each test gets a fresh database file in its own temporary folder: Session.DatabaseFile names it
 * and Session.CreateDatabase builds it with the embedded scripts. Settings and protect files sit
 * beside the assembly (Session.AppExePath) and are removed after each test.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DalvoTra.Helper;
using DalvoTra.Tables;
using Xunit;

namespace AutoExpense.Tests
{
    using Service = DalvoTra.Tables.Service;
    using Fuel = DalvoTra.Tables.Fuel;
    /// <summary>
    /// Drives each table object under Session.Database.Tables through the cycle the program uses:
    /// add rows with a New…Row call, write them with Save, reread them with GetDataAll or a
    /// filtered loader, then find them again by the key Save filled in. The constructor and Dispose
    /// work on static Session members, so every test starts from a newly created file and leaves
    /// Session as the next test expects; xUnit runs the tests of one class one after another, so
    /// that shared state holds. Private helpers add one auto, driver, supplier, refill or service
    /// with fixed values, and the statistic and estimation assertions are computed from those
    /// values. Further tests cover deletes that remove dependent rows, rollback after a failed
    /// Save, the translation table, and the setting and protect files.
    /// </summary>
    public class DalvoTraTests : IDisposable
    {
        /// <summary>
        /// A random name under the temporary path, so each test instance gets its own folder and
        /// database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Read on every use rather than cached, because the constructor replaces Session.Database
        /// for each test.
        /// </summary>
        private static DalvoTra.Table Tables { get { return Session.Database.Tables; } }

        public DalvoTraTests()
        {
            Directory.CreateDirectory(folder);
            // Replaced with a handler that ignores its argument, so any message the session casts
            // during a test is dropped.
            Session.CastMessage = source => { };
            // Cleared before CreateDatabase so the first test can show that CreateDatabase itself
            // sets the flag.
            Session.bDatabaseJustCreated = false;
            Session.DatabaseFile = Path.Combine(folder, "database.db");
            Session.CreateDatabase(Session.DatabaseFile);
            // Both are cleared after the new file is named, so nothing from an earlier test is
            // reused; the next line relies on the Session.Database getter supplying an instance
            // again after being set to null.
            Session.ConnectionString = null;
            Session.Database = null;
            // Loads the defaults, the translations among them, for the current Session.Language;
            // the first test calls it again after changing the language.
            Session.Database.GetDefaultValue();
        }

        public void Dispose()
        {
            // Closed first so the database file is no longer held open when its folder is deleted
            // at the end.
            Session.Database.Connection.Close();
            Session.Database = null;
            Session.ConnectionString = null;
            Session.DatabaseFile = null;
            Session.AutoRow = null;
            Session.DriverRow = null;
            // Put back because the first test switches to ro-RO and later tests translate against
            // the default.
            Session.Language = "en-US";
            Session.Setting = null;
            Session.Protect = null;
            // These files sit beside the assembly, not in the temporary folder, so they are
            // deleted one by one.
            File.Delete(Path.Combine(Session.AppExePath, "setting.dat"));
            File.Delete(Path.Combine(Session.AppExePath, "configuration.dat"));
            // Recursive, so the database file and anything else SQLite left in the folder go with
            // it.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void NewDatabaseHasSchemaAdminAndFiveLanguages()
        {
            Assert.True(Session.bDatabaseJustCreated);
            // The languages come back sorted by code, and there are exactly five of them in a new
            // file.
            Assert.Equal(new[] { "de-DE", "en-US", "fr-FR", "it-IT", "ro-RO" }, Tables.Translation.GetLanguagesAsComboItems.Select(item => (string)item.Value));
            Assert.Equal("admin", Tables.Operator.Rows.Single().Account);
            // Counts cannot be negative, so a sum of zero shows that all three tables are empty.
            Assert.Equal(0, Tables.Fuel.RowCount() + Tables.Service.RowCount() + Tables.Fine.RowCount());

            // With the default language the key comes back unchanged; after the switch and a
            // reload, the same key returns its ro-RO text.
            Assert.Equal("Amount", Tables.Translation.Translate("Amount"));
            Session.Language = "ro-RO";
            Session.Database.GetDefaultValue();
            Assert.Equal("Sumă", Tables.Translation.Translate("Amount"));
        }

        [Fact]
        public void OperatorRoundTripAndAuthorize()
        {
            // Authorize takes the plain password, while the stored rows hold Code.Encode of it, as
            // row.Password shows below.
            Assert.NotNull(Tables.Operator.Authorize("admin", "admin"));
            Assert.Null(Tables.Operator.Authorize("admin", "wrong"));

            // The new row is added to the table's pending rows; Save writes it and fills in
            // IDOperator, which FindByID uses below.
            Operator.OperatorRow row = Tables.Operator.NewOperatorRow();
            row.FirstName = "Ana";
            row.LastName = "Pop";
            row.Account = "ana";
            row.Password = Code.Encode("secret");
            Tables.Operator.Save();
            // Reloaded after each Save so that Authorize checks against what was stored and not
            // against the in-memory row.
            Tables.Operator.GetDataAll();
            Assert.Equal("Ana", Tables.Operator.Authorize("ana", "secret").FirstName);

            Tables.Operator.FindByID(row.IDOperator).Password = Code.Encode("other");
            Tables.Operator.Save();
            Tables.Operator.GetDataAll();
            Assert.Null(Tables.Operator.Authorize("ana", "secret"));
            Assert.NotNull(Tables.Operator.Authorize("ana", "other"));

            // Delete writes at once with no Save call; the reload then shows the account is gone.
            Tables.Operator.Delete(Tables.Operator.FindByID(row.IDOperator));
            Tables.Operator.GetDataAll();
            Assert.Null(Tables.Operator.Authorize("ana", "other"));
        }

        [Fact]
        public void DriverRoundTrip()
        {
            Driver.DriverRow row = Tables.Driver.NewDriverRow();
            row.FirstName = "Ion";
            row.LastName = "Pop";
            Tables.Driver.Save();
            Tables.Driver.GetDataAll();
            Tables.Driver.FindByID(row.IDDriver).LastName = "Popa";
            Tables.Driver.Save();
            Tables.Driver.GetDataAll();
            // A driver's combo title is the first name and last name joined by a space, here after
            // the edit to the last name.
            Assert.Equal("Ion Popa", Tables.Driver.AsComboItems.Single().Title);

            Tables.Driver.Delete(Tables.Driver.FindByID(row.IDDriver));
            Tables.Driver.GetDataAll();
            Assert.Empty(Tables.Driver.Rows);
        }

        [Fact]
        public void SupplierRoundTripByTypeAndDeleteRemovesItsServices()
        {
            Supplier.SupplierRow fuel = Tables.Supplier.NewSupplierRow();
            fuel.TypeSupplier = Supplier.SupplierRow.eTypeSupplier.Fuel;
            fuel.Description = "Station";
            Supplier.SupplierRow service = Tables.Supplier.NewSupplierRow();
            service.TypeSupplier = Supplier.SupplierRow.eTypeSupplier.Service;
            service.Description = "Garage";
            Tables.Supplier.Save();
            Tables.Supplier.GetDataAll();
            // AsComboItems filters by supplier type, so each type's list holds only its own
            // supplier.
            Assert.Equal("Station", Tables.Supplier.AsComboItems(Supplier.SupplierRow.eTypeSupplier.Fuel).Single().Title);

            Tables.Supplier.FindByID(service.IDSupplier).Description = "Workshop";
            Tables.Supplier.Save();
            Tables.Supplier.GetDataAll();
            Assert.Equal("Workshop", Tables.Supplier.AsComboItems(Supplier.SupplierRow.eTypeSupplier.Service).Single().Title);

            Tables.Supplier.Delete(Tables.Supplier.FindByID(fuel.IDSupplier));
            Tables.Supplier.GetDataAll();
            // Deleting the fuel supplier leaves the service supplier in place, as the lookup on
            // the next lines needs.
            Assert.Empty(Tables.Supplier.AsComboItems(Supplier.SupplierRow.eTypeSupplier.Fuel));

            // A service supplier goes with the services it did.
            AddService(AddAuto(), AddDriver(), Tables.Supplier.FindByID(service.IDSupplier));
            Tables.Supplier.Delete(Tables.Supplier.FindByID(service.IDSupplier));
            // RowCount is read from the database without a reload, so the service is gone from
            // storage and not only from memory.
            Assert.Equal(0, Tables.Service.RowCount());
        }

        [Fact]
        public void ConsumableRoundTrip()
        {
            Consumable.ConsumableRow row = Tables.Consumable.NewConsumableRow();
            row.Description = "Oil";
            Tables.Consumable.Save();
            Tables.Consumable.GetDataAll();
            Tables.Consumable.FindByID(row.IDConsumable).Description = "Oil 5W30";
            Tables.Consumable.Save();
            Tables.Consumable.GetDataAll();
            Assert.Equal("Oil 5W30", Tables.Consumable.AsComboItems.Single().Title);

            Tables.Consumable.Delete(Tables.Consumable.FindByID(row.IDConsumable));
            Tables.Consumable.GetDataAll();
            Assert.Empty(Tables.Consumable.Rows);
        }

        [Fact]
        public void SparePartRoundTripAndDeleteRemovesItsLines()
        {
            // The auto is added first so the service on the line further down has an auto to point
            // to.
            Auto.AutoRow auto = AddAuto();
            SparePart.SparePartRow row = Tables.SparePart.NewSparePartRow();
            row.Description = "Filter";
            Tables.SparePart.Save();
            Tables.SparePart.GetDataAll();
            Tables.SparePart.FindByID(row.IDSparePart).Description = "Air filter";
            Tables.SparePart.Save();
            Tables.SparePart.GetDataAll();
            Assert.Equal("Air filter", Tables.SparePart.AsComboItems.Single().Title);

            Service.ServiceRow service = AddService(auto, AddDriver(), AddSupplier(Supplier.SupplierRow.eTypeSupplier.Service));
            // A line ties the service to the spare part; the spare-part delete further down must
            // remove it too.
            ServiceSparePart.ServiceSparePartRow line = Tables.ServiceSparePart.NewServiceSparePartRow();
            line.IDService = service.IDService;
            line.IDSparePart = row.IDSparePart;
            line.Amount = 20m;
            Tables.ServiceSparePart.Save();

            Tables.SparePart.Delete(Tables.SparePart.FindByID(row.IDSparePart));
            Tables.SparePart.GetDataAll();
            // The lines of the service are reread after the delete, so the null below reflects
            // what is stored.
            Tables.ServiceSparePart.GetRowsByIDService(service.IDService);
            Assert.Empty(Tables.SparePart.Rows);
            Assert.Null(Tables.ServiceSparePart.GetServiceSparePartByIDService(service.IDService));
        }

        [Fact]
        public void AutoRoundTripAndDeleteRemovesWhatHangsOnIt()
        {
            Auto.AutoRow auto = AddAuto();
            Tables.Auto.GetDataAll();
            // The combo item's Value is the auto's key boxed as a long, hence the cast.
            Assert.Equal(auto.IDAuto, (long)Tables.Auto.AsComboItems.Single().Value);
            Auto.AutoRow loaded = Tables.Auto.FindByID(auto.IDAuto);
            loaded.KM = 120500;
            // Update writes this single row, where Save writes the table's pending rows.
            Tables.Auto.Update(loaded);
            Tables.Auto.GetDataAll();
            Assert.Equal(120500, Tables.Auto.FindByID(auto.IDAuto).KM);

            Driver.DriverRow driver = AddDriver();
            AddFuel(auto, driver, AddSupplier(Supplier.SupplierRow.eTypeSupplier.Fuel), new DateTime(2024, 3, 1), 1000, 100m);
            Service.ServiceRow service = AddService(auto, driver, AddSupplier(Supplier.SupplierRow.eTypeSupplier.Service));
            Fine.FineRow fine = Tables.Fine.NewFineRow();
            fine.IDAuto = auto.IDAuto;
            fine.IDDriver = driver.IDDriver;
            fine.Date = new DateTime(2024, 3, 2);
            fine.Amount = 50m;
            Tables.Fine.Save();
            // One refill, one service and one fine, all on this auto.
            Assert.Equal(3, Tables.Fuel.RowCount() + Tables.Service.RowCount() + Tables.Fine.RowCount());

            Tables.Auto.Delete(Tables.Auto.FindByID(auto.IDAuto));
            Tables.Auto.GetDataAll();
            Assert.Empty(Tables.Auto.Rows);
            // Deleting the auto also removes the refills, services and fines that point to it.
            Assert.Equal(0, Tables.Fuel.RowCount() + Tables.Service.RowCount() + Tables.Fine.RowCount());
        }

        [Fact]
        public void FuelListStatisticsAndEstimations()
        {
            Auto.AutoRow auto = AddAuto();
            Driver.DriverRow driver = AddDriver();
            Supplier.SupplierRow station = AddSupplier(Supplier.SupplierRow.eTypeSupplier.Fuel);
            // Price is fixed at 5 in AddFuel, so these give 20 and 24 liters.
            AddFuel(auto, driver, station, new DateTime(2024, 3, 1), 1000, 100m);
            AddFuel(auto, driver, station, new DateTime(2024, 3, 20), 1500, 120m);

            Tables.Fuel.GetDataByRange(auto.IDAuto, driver.IDDriver, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
            // DisplayRows from GetDataByRange come in the order the refills were added and carry
            // the supplier's description joined in.
            Assert.Equal(new[] { 100m, 120m }, Tables.Fuel.DisplayRows.Select(row => row.Amount));
            Assert.Equal("Station", Tables.Fuel.DisplayRows[0].Supplier);
            Tables.Fuel.GetDataAll();
            // After GetDataAll the refill added second comes first: 120 / 5 = 24 liters, then 100
            // / 5 = 20.
            Assert.Equal(new[] { 24m, 20m }, Tables.Fuel.Rows.Select(row => row.Liters));

            Tables.Fuel.GetStatisticTotal(auto.IDAuto, driver.IDDriver, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            // Both refills fall inside the year: 2 records totalling 100 + 120 = 220.
            Assert.Equal(2, Tables.Fuel.Statistic.Single().Records);
            Assert.Equal(220d, Tables.Fuel.Statistic.Single().TotalAmount);
            Tables.Fuel.GetStatisticMonth(auto.IDAuto, driver.IDDriver, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            // Both refills are in March, so the monthly grouping gives one group, month 3.
            Assert.Equal(3, Tables.Fuel.Statistic.Single().Month);

            // The estimation lines leave out the most recent refill.
            Tables.Fuel.GetEstimations(auto.IDAuto, driver.IDDriver);
            Assert.Equal(1, Tables.Fuel.Estimation.Lines.Single().Records);
            Assert.Equal(100m, Tables.Fuel.Estimation.Lines.Single().TotalAmount);
            // Which of LastKM and PreviousKM holds which reading is not asserted, only that they
            // are the two readings 1000 and 1500.
            Assert.Equal(new[] { 1000m, 1500m }, new[] { Tables.Fuel.Estimation.LastKM, Tables.Fuel.Estimation.PreviousKM }.OrderBy(km => km));
        }

        [Fact]
        public void ServiceAmountListStatisticsAndEstimations()
        {
            Auto.AutoRow auto = AddAuto();
            Driver.DriverRow driver = AddDriver();
            Service.ServiceRow service = AddService(auto, driver, AddSupplier(Supplier.SupplierRow.eTypeSupplier.Service));
            Consumable.ConsumableRow oil = Tables.Consumable.NewConsumableRow();
            oil.Description = "Oil";
            Tables.Consumable.Save();
            // A second spare part with no line on it, so the single display row below must carry
            // the linked Filter and not just any spare part.
            Tables.SparePart.NewSparePartRow().Description = "Belt";
            SparePart.SparePartRow filter = Tables.SparePart.NewSparePartRow();
            filter.Description = "Filter";
            Tables.SparePart.Save();

            ServiceConsumable.ServiceConsumableRow consumableLine = Tables.ServiceConsumable.NewServiceConsumableRow();
            consumableLine.IDService = service.IDService;
            consumableLine.IDConsumable = oil.IDConsumable;
            consumableLine.Amount = 10m;
            // Two lines for the same consumable, so statistics and estimations must handle repeats
            // of one consumable.
            ServiceConsumable.ServiceConsumableRow secondLine = Tables.ServiceConsumable.NewServiceConsumableRow();
            secondLine.IDService = service.IDService;
            secondLine.IDConsumable = oil.IDConsumable;
            secondLine.Amount = 5m;
            Tables.ServiceConsumable.Save();
            ServiceSparePart.ServiceSparePartRow sparePartLine = Tables.ServiceSparePart.NewServiceSparePartRow();
            sparePartLine.IDService = service.IDService;
            sparePartLine.IDSparePart = filter.IDSparePart;
            sparePartLine.Amount = 20m;
            Tables.ServiceSparePart.Save();

            // The lists of lines are opened as the service screen does; the amount counts each line once.
            Tables.ServiceConsumable.GetDisplayRowsByIDService(service.IDService);
            Tables.ServiceSparePart.GetDisplayRowsByIDService(service.IDService);
            Assert.Equal(filter.IDSparePart, Tables.ServiceSparePart.DisplayRows.Single().IDSparePart);
            Assert.Equal(service.IDService, Tables.ServiceSparePart.DisplayRows.Single().IDService);
            // Labor plus lines: 30 + (10 + 5) + 20 = 65; Save recomputes service.Amount, and
            // GetAmount returns the same figure from the database.
            service.LaborHand = 30m;
            Tables.Service.Save();
            Assert.Equal(65m, service.Amount);
            Assert.Equal(65m, Tables.Service.GetAmount(service.IDService));

            Tables.Service.GetDataByRange(auto.IDAuto, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            // The list loaded for the year shows the same 65 for the one service.
            Assert.Equal(65m, Tables.Service.DisplayRows.Single().Amount);

            // The statistics count the service once, whatever the number of its lines; the line
            // figures are taken over the lines.
            Tables.Service.GetStatisticTotal(auto.IDAuto, driver.IDDriver, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            var total = Tables.Service.StatisticService.Single();
            // Records 1, total 65, labor 30; consumables 10 + 5 = 15 with min 5, max 10 and
            // average 7.5; spare parts 20.
            Assert.Equal(new[] { 1d, 65d, 30d, 15d, 5d, 7.5d, 10d, 20d }, new[] { total.Records, total.TotalAmount, total.TotalLabor, total.TotalConsumable, total.MinConsumable, total.AvgConsumable, total.MaxConsumable, total.TotalSparePart });
            Tables.Service.GetStatisticMonth(auto.IDAuto, driver.IDDriver, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            // One service in March gives a single monthly group with the full 65.
            Assert.Equal(65d, Tables.Service.StatisticService.Single().TotalAmount);
            Tables.Service.GetStatisticWeek(auto.IDAuto, driver.IDDriver, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            // The weekly grouping also holds the one service once, despite its three lines.
            Assert.Equal(1, Tables.Service.StatisticService.Single().Records);

            Tables.Service.GetEstimations(auto.IDAuto, driver.IDDriver);
            // The two oil lines produce one consumable estimate, and the one filter line produces
            // one spare-part estimate averaging 20.
            Assert.Equal("Oil", Tables.Service.EstimationService.Consumables.Single().Consumable);
            Assert.Equal(20m, Tables.Service.EstimationService.SpareParts.Single().Avg);
        }

        [Fact]
        public void SaveRemovesConsecutiveDeletedLines()
        {
            Service.ServiceRow service = AddService(AddAuto(), AddDriver(), AddSupplier(Supplier.SupplierRow.eTypeSupplier.Service));
            // Two rows for each table, so Save meets one deleted row right after another.
            for (int i = 0; i < 2; i++)
            {
                Tables.ServiceConsumable.NewServiceConsumableRow().IDService = service.IDService;
                Tables.ServiceSparePart.NewServiceSparePartRow().IDService = service.IDService;
                // Translating a missing key adds it as a row to be saved, here Extra0 and Extra1.
                Tables.Translation.Translate("Extra" + i);
            }
            Tables.ServiceConsumable.Save();
            Tables.ServiceSparePart.Save();
            Tables.Translation.Save();

            Tables.ServiceConsumable.Rows.ForEach(row => row.RowState = RowItem.eRowState.Deleted);
            Tables.ServiceSparePart.Rows.ForEach(row => row.RowState = RowItem.eRowState.Deleted);
            // Only the added keys are marked, so the translations loaded with the file stay;
            // ToList is needed because Where gives no ForEach.
            Tables.Translation.Rows.Where(row => row.Code.StartsWith("Extra")).ToList().ForEach(row => row.RowState = RowItem.eRowState.Deleted);
            Tables.ServiceConsumable.Save();
            Tables.ServiceSparePart.Save();
            Tables.Translation.Save();

            // Each table is reread from the database, so the empty lists show that the rows were
            // deleted in storage.
            Tables.ServiceConsumable.GetRowsByIDService(service.IDService);
            Tables.ServiceSparePart.GetRowsByIDService(service.IDService);
            Tables.Translation.GetDataByLanguage("en-US");
            Assert.Empty(Tables.ServiceConsumable.Rows);
            Assert.Empty(Tables.ServiceSparePart.Rows);
            Assert.DoesNotContain(Tables.Translation.Rows, row => row.Code.StartsWith("Extra"));
        }

        // A Save that throws (a trigger refuses the insert, as a constraint would) rolls its
        // transaction back, so a later Save on the shared connection is stored for good.
        [Theory]
        [InlineData("Auto")]
        [InlineData("AutoGeneralExpense")]
        [InlineData("Consumable")]
        [InlineData("Driver")]
        [InlineData("Fine")]
        [InlineData("Fuel")]
        [InlineData("Operator")]
        [InlineData("Service")]
        [InlineData("ServiceConsumable")]
        [InlineData("ServiceSparePart")]
        [InlineData("SparePart")]
        [InlineData("Supplier")]
        [InlineData("Translation")]
        public void SaveAfterAFailedSaveIsStored(string table)
        {
            // Each entry adds one blank row to its table, or a missing translation key, and saves
            // it; the key must also be the table name, since it is put into the trigger SQL below.
            Action save = new Dictionary<string, Action>
            {
                { "Auto", () => { Tables.Auto.NewAutoRow(); Tables.Auto.Save(); } },
                { "AutoGeneralExpense", () => { Tables.AutoGeneralExpense.NewAutoGeneralExpenseRow(); Tables.AutoGeneralExpense.Save(); } },
                { "Consumable", () => { Tables.Consumable.NewConsumableRow(); Tables.Consumable.Save(); } },
                { "Driver", () => { Tables.Driver.NewDriverRow(); Tables.Driver.Save(); } },
                { "Fine", () => { Tables.Fine.NewFineRow(); Tables.Fine.Save(); } },
                { "Fuel", () => { Tables.Fuel.NewFuelRow(); Tables.Fuel.Save(); } },
                { "Operator", () => { Tables.Operator.NewOperatorRow(); Tables.Operator.Save(); } },
                { "Service", () => { Tables.Service.NewServiceRow(); Tables.Service.Save(); } },
                { "ServiceConsumable", () => { Tables.ServiceConsumable.NewServiceConsumableRow(); Tables.ServiceConsumable.Save(); } },
                { "ServiceSparePart", () => { Tables.ServiceSparePart.NewServiceSparePartRow(); Tables.ServiceSparePart.Save(); } },
                { "SparePart", () => { Tables.SparePart.NewSparePartRow(); Tables.SparePart.Save(); } },
                { "Supplier", () => { Tables.Supplier.NewSupplierRow(); Tables.Supplier.Save(); } },
                { "Translation", () => { Tables.Translation.Translate("Refused"); Tables.Translation.Save(); } },
            }[table];
            // The trigger aborts every insert into the chosen table, so Save fails inside its
            // transaction.
            Session.Database.ExeQuery(string.Format("CREATE TRIGGER Refuse BEFORE INSERT ON {0} BEGIN SELECT RAISE(ABORT, 'refused'); END", table));
            Assert.ThrowsAny<SQLiteException>(save);
            // Dropped before the later Save so that an insert into Driver is not refused again.
            Session.Database.ExeQuery("DROP TRIGGER Refuse");

            // A new Driver over the same connection holds only the one new row, so nothing left
            // over from the failed Save is tried again.
            Driver later = new Driver(Session.Database.Connection);
            later.NewDriverRow().FirstName = "Later";
            later.Save();
            // A connection of its own sees only what is committed.
            using (SQLiteConnection connection = new SQLiteConnection(Session.ConnectionString))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM Driver WHERE FirstName = 'Later'", connection))
                    Assert.Equal(1L, command.ExecuteScalar());
            }
        }

        [Fact]
        public void FineKeepsPaymentAndDriverThroughAnEdit()
        {
            // Stored in Session as the program does while editing; Dispose clears both.
            Session.AutoRow = AddAuto();
            Session.DriverRow = AddDriver();
            Fine.FineRow fine = Tables.Fine.NewFineRow();
            fine.IDAuto = Session.AutoRow.IDAuto;
            fine.IDDriver = Session.DriverRow.IDDriver;
            fine.Amount = 50m;
            fine.IsPayed = true;
            Tables.Fine.Save();

            Tables.Fine.GetDataByArguments(Session.AutoRow.IDAuto, Session.DriverRow.IDDriver);
            // Only the reason changes; the reload below must still show the fine as paid.
            Tables.Fine.Rows.Single().Reason = "Speed";
            Tables.Fine.Save();
            Tables.Fine.GetDataByArguments(Session.AutoRow.IDAuto, Session.DriverRow.IDDriver);
            Assert.True(Tables.Fine.Rows.Single().IsPayed);

            Session.DriverRow = AddDriver();
            // The fine moves to a second driver, so loading by that driver must find it with its
            // reason kept.
            Tables.Fine.Rows.Single().IDDriver = Session.DriverRow.IDDriver;
            Tables.Fine.Save();
            Tables.Fine.GetDataByArguments(Session.AutoRow.IDAuto, Session.DriverRow.IDDriver);
            Assert.Equal("Speed", Tables.Fine.Rows.Single().Reason);
        }

        [Fact]
        public void FindOrGetByIdKeepsUnsavedLines()
        {
            // Built outside the table and stored with Insert, so it is not among Rows; the test
            // relies on Insert filling in its key.
            ServiceConsumable.ServiceConsumableRow stored = new ServiceConsumable.ServiceConsumableRow(true);
            stored.Amount = 5m;
            Tables.ServiceConsumable.Insert(stored);
            ServiceConsumable.ServiceConsumableRow pending = Tables.ServiceConsumable.NewServiceConsumableRow();

            // FindOrGetById fetches the stored row by key while the unsaved pending row stays in
            // Rows.
            Assert.Equal(5m, Tables.ServiceConsumable.FindOrGetById(stored.IDServiceConsumable).Amount);
            Assert.Contains(pending, Tables.ServiceConsumable.Rows);
        }

        [Fact]
        public void SettingAndProtectFilesRoundTrip()
        {
            // Written as a long; the IsType check after reloading shows the type survives the
            // file.
            Session.Setting.Write("Odometer", 123456L);
            Session.Setting.Save();
            Session.Protect.Write("RAccount", "admin");
            Session.Protect.Save();
            // Set to null so the getters supply new objects, and the values below must come from
            // the files.
            Session.Setting = null;
            Session.Protect = null;

            Session.Setting.Load();
            Session.Protect.Load();
            Assert.Equal(123456L, Assert.IsType<long>(Session.Setting.Read("Odometer")));
            Assert.Equal("admin", Session.Protect.Read("RAccount"));
        }

        [Fact]
        public void TranslateMissingKeyAndCloneLanguage()
        {
            // A missing key returns the key itself and marks the table as needing a save.
            Assert.Equal("NoSuchKey", Tables.Translation.Translate("NoSuchKey"));
            Assert.True(Tables.Translation.RequireSave);
            Tables.Translation.Save();
            Tables.Translation.GetDataByLanguage("en-US");
            Assert.NotNull(Tables.Translation.FindByCode("NoSuchKey"));

            Tables.Translation.CloneLanguage("ro-RO", "ro-MD");
            // Translate uses the loaded rows, so after loading ro-MD it returns the text copied
            // from ro-RO without changing Session.Language.
            Tables.Translation.GetDataByLanguage("ro-MD");
            Assert.Equal("Sumă", Tables.Translation.Translate("Amount"));
            // Five languages from the new file plus the cloned ro-MD.
            Assert.Equal(6, Tables.Translation.GetLanguagesAsComboItems.Count);
            // Cloning from a language that has no rows throws.
            Assert.ThrowsAny<Exception>(() => Tables.Translation.CloneLanguage("xx-XX", "yy-YY"));
        }

        /// <summary>
        /// Returns the row after Save, so callers can use the key Save filled in.
        /// </summary>
        private static Auto.AutoRow AddAuto()
        {
            Auto.AutoRow row = Tables.Auto.NewAutoRow();
            row.Description = "Car";
            row.KM = 1000;
            // Set so the stored auto has a value in this column; the date matches the first refill
            // used in the tests.
            row.LastRefresh = new DateTime(2024, 3, 1);
            Tables.Auto.Save();
            return row;
        }

        private static Driver.DriverRow AddDriver()
        {
            Driver.DriverRow row = Tables.Driver.NewDriverRow();
            row.FirstName = "Ion";
            row.LastName = "Pop";
            Tables.Driver.Save();
            return row;
        }

        /// <summary>
        /// The description depends on the type: Station for fuel, Garage for service, as the
        /// assertions expect.
        /// </summary>
        private static Supplier.SupplierRow AddSupplier(Supplier.SupplierRow.eTypeSupplier type)
        {
            Supplier.SupplierRow row = Tables.Supplier.NewSupplierRow();
            row.TypeSupplier = type;
            row.Description = type == Supplier.SupplierRow.eTypeSupplier.Fuel ? "Station" : "Garage";
            Tables.Supplier.Save();
            return row;
        }

        /// <summary>
        /// With a fixed price of 5, liters are amount / 5, for example 100 gives 20.
        /// </summary>
        private static void AddFuel(Auto.AutoRow auto, Driver.DriverRow driver, Supplier.SupplierRow supplier, DateTime date, long km, decimal amount)
        {
            Fuel.FuelRow row = Tables.Fuel.NewFuelRow();
            row.IDAuto = auto.IDAuto;
            row.IdDriver = driver.IDDriver;
            row.IDSupplier = supplier.IDSupplier;
            row.Date = date;
            row.Price = 5m;
            row.KM = km;
            row.Liters = amount / 5m;
            row.Amount = amount;
            Tables.Fuel.Save();
        }

        /// <summary>
        /// Dated March 10 with 1200 km, inside the 2024 ranges the statistic tests query; IsDone is
        /// set on each service.
        /// </summary>
        private static Service.ServiceRow AddService(Auto.AutoRow auto, Driver.DriverRow driver, Supplier.SupplierRow supplier)
        {
            Service.ServiceRow row = Tables.Service.NewServiceRow();
            row.IDAuto = auto.IDAuto;
            row.IDDriver = driver.IDDriver;
            row.IDSupplier = supplier.IDSupplier;
            row.IsDone = true;
            row.Date = new DateTime(2024, 3, 10);
            row.KM = 1200;
            Tables.Service.Save();
            return row;
        }
    }
}
