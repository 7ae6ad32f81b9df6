/*
 * Reads and writes service records in an SQLite database and computes cost statistics for them.
 * Editable rows live in Rows and rows carrying a supplier name live in DisplayRows. New, changed
 * and deleted rows in both lists are written back by Save through Insert, Update and Delete. Every
 * query method reuses the shared Command in the same order: clear parameters, set the text,
 * prepare, then execute. Because of that, one call must finish reading before the next begins.
 * Rounding in the aggregate queries comes from Session.RoundBy, which String.Format places into
 * each {0}.
 */
using DalvoTra.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;

namespace DalvoTra.Tables
{
    /// <summary>
    /// Holds the in-memory service rows, the SQL text for them, and the latest results of each
    /// statistics query. Each statistics method replaces its result field, so callers see a new
    /// list after every call.
    /// </summary>
    public class Service : TableItem
    {
        /// <summary>
        /// Rows that can be edited, loaded one at a time by GetDataById or created by
        /// NewServiceRow. Save works through the RowState of each row.
        /// </summary>
        public List<ServiceRow> Rows = null;
        /// <summary>
        /// Rows shown in a date-range view, each carrying the supplier's description.
        /// GetDataByRange replaces the contents of this list, and RefrehServiceDisplayRow keeps
        /// single entries in step with Rows.
        /// </summary>
        public List<ServiceDisplayRow> DisplayRows = null;

        /// <summary>
        /// Stays null until GetEstimations runs, which then builds a new object on every call.
        /// </summary>
        public EstimationService EstimationService = null;

        /// <summary>
        /// The Amount value written here is whatever ServiceRow.Amount computes at insert time.
        /// That is the sum of the child lines found for the row plus its labor, not a value typed
        /// in.
        /// </summary>
        string insertStatement = "INSERT INTO Service (IDAuto, IDDriver, IDSupplier, IsDone, Date, Description, KM, Amount, LaborHand) VALUES (@IDAuto, @IDDriver, @IDSupplier, @IsDone, @Date, @Description, @KM, @Amount, @LaborHand);";
        /// <summary>
        /// The WHERE clause matches on IDService alone, so the row must already hold the key that
        /// Insert or a load gave it.
        /// </summary>
        string updateStatement = "UPDATE Service SET IDAuto = @IDAuto, IDSupplier = @IDSupplier, IsDone = @IsDone, Date = @Date, Description = @Description, KM = @KM, Amount = @Amount, LaborHand = @LaborHand WHERE IDService = @IDService";
        /// <summary>
        /// Three statements run from one command text. The consumable and spare-part lines go
        /// before the service itself, so no line is left pointing at a service that no longer
        /// exists.
        /// </summary>
        string deleteStatement = "DELETE FROM ServiceConsumable WHERE IDService = @IDService;DELETE FROM ServiceSparePart WHERE IDService = @IDService;DELETE FROM Service WHERE IDService = @IDService;";
        /// <summary>
        /// Insert uses this to read back the key of the row it just added. It takes the largest
        /// IDService in the table to be the new one.
        /// </summary>
        string newInsertedIDStatement = "SELECT MAX(IDService) IDService FROM Service";
        string selectByIdStatement = "SELECT * FROM Service WHERE IDService = @IDService";
        /// <summary>
        /// Counts every service in the table, with no filter by car, driver or date.
        /// </summary>
        string selectCount = "SELECT COUNT(*) FROM Service";
        /// <summary>
        /// {0} is filled with Session.RoundBy before execution. For example, a value of 2 gives
        /// ROUND(..., 2). The IFNULL calls let a service with no consumables or spare parts still
        /// add up its labor instead of producing NULL. Each line table is summed per service before
        /// the join, so the lines of one table do not repeat those of the other.
        /// </summary>
        string getAmount = "SELECT ROUND(SUM(IFNULL(SP.Amount, 0.00) + IFNULL(SC.Amount, 0.00) + IFNULL(S.LaborHand, 0.00)), {0}) Amount FROM Service S LEFT JOIN (SELECT IDService, SUM(Amount) Amount FROM ServiceConsumable GROUP BY IDService) SC ON SC.IDService = S.IDService LEFT JOIN (SELECT IDService, SUM(Amount) Amount FROM ServiceSparePart GROUP BY IDService) SP ON SP.IDService = S.IDService WHERE S.IDService = @IDService";
        /// <summary>
        /// The inner join to Supplier leaves out any service whose IDSupplier has no matching
        /// supplier. Both range ends are inclusive, and the newest services come first. Column 0 is
        /// the supplier description, followed by every Service column in table order.
        /// </summary>
        string selectGetDataByIDAutoAndRangeStatement = "SELECT S.Description Supplier, Serv.* FROM Service Serv JOIN Supplier S ON S.IDSupplier = Serv.IDSupplier WHERE Serv.IDAuto = @IDAuto AND Serv.Date >= @StartingWith AND Serv.Date <= @EndingWith ORDER BY Serv.Date DESC";

        /// <summary>
        /// Only services with IsDone = 1 for the given car and driver are counted, and BETWEEN
        /// includes both end dates. Groups are by month and year. strftime returns zero-padded
        /// text, such as '03', which the reader converts to the integer 3. IFNULL turns an empty
        /// aggregate into 0 instead of NULL. The line tables are summed per service before the
        /// join, so each service counts once; the line minimum, maximum and average still run
        /// over the lines.
        /// </summary>
        string statMonth = "SELECT COUNT (*) Records, strftime('%m', S.Date) Month, strftime('%Y', S.Date) Year, ROUND(IFNULL(SUM(S.Amount), 0.00), {0}) TotalAmount, ROUND(IFNULL(MAX(S.Amount), 0.00), {0}) MaxAmount, ROUND(IFNULL(MIN(S.Amount), 0.00), {0}) MinAmount, ROUND(IFNULL(AVG(S.Amount), 0.00), {0}) AvgAmount, ROUND(IFNULL(SUM(S.LaborHand), 0.00), {0}) TotalLabor, ROUND(IFNULL(MAX(S.LaborHand), 0.00), {0}) MaxLabor, ROUND(IFNULL(MIN(S.LaborHand), 0.00), {0}) MinLabor, ROUND(IFNULL(AVG(S.LaborHand), 0.00), {0}) AvgLabor, ROUND(IFNULL(SUM(SC.Amount), 0.00), {0}) TotalConsumable, ROUND(IFNULL(MAX(SC.MaxAmount), 0.00), {0}) MaxConsumable, ROUND(IFNULL(MIN(SC.MinAmount), 0.00), {0}) MinConsumable, ROUND(IFNULL(TOTAL(SC.Amount) / SUM(SC.Lines), 0.00), {0}) AvgConsumable, ROUND(IFNULL(SUM(SP.Amount), 0.00), {0}) TotalSparePart, ROUND(IFNULL(MAX(SP.MaxAmount), 0.00), {0}) MaxSparePart, ROUND(IFNULL(MIN(SP.MinAmount), 0.00), {0}) MinSparePart, ROUND(IFNULL(TOTAL(SP.Amount) / SUM(SP.Lines), 0.00), {0}) AvgSparePart FROM Service S LEFT JOIN (SELECT IDService, SUM(Amount) Amount, MIN(Amount) MinAmount, MAX(Amount) MaxAmount, COUNT(*) Lines FROM ServiceConsumable GROUP BY IDService) SC ON SC.IDService = S.IDService LEFT JOIN (SELECT IDService, SUM(Amount) Amount, MIN(Amount) MinAmount, MAX(Amount) MaxAmount, COUNT(*) Lines FROM ServiceSparePart GROUP BY IDService) SP ON SP.IDService = S.IDService WHERE S.IsDone = 1 AND S.IDAuto = @IDAuto AND S.IDDriver = @IDDriver AND S.Date BETWEEN @DateStart AND @DateEnd GROUP BY strftime('%m', S.Date), strftime('%Y', S.Date) ORDER BY strftime('%m', S.Date), strftime('%Y', S.Date)";
        /// <summary>
        /// Same figures as statMonth, with an extra week column placed before month and year. That
        /// shifts every later column index up by one. %W numbers weeks from 00, counting from
        /// Monday. Because groups are month, year and week, a week that crosses a month boundary
        /// yields two rows. The line averages divide TOTAL by the line count. For example, one
        /// service with two consumable lines totalling 30 and another with one line of 60 give (30
        /// + 60) / 3 = 30, where AVG over the per-service sums would give 45.
        /// </summary>
        string statWeek = "SELECT \tCOUNT (*) Records, strftime('%W',Date,'localtime') Week, strftime('%m',Date,'localtime') Month, strftime('%Y',Date,'localtime') Year,ROUND(IFNULL(SUM(S.Amount), 0.00), {0}) TotalAmount, ROUND(IFNULL(MAX(S.Amount), 0.00), {0}) MaxAmount, ROUND(IFNULL(MIN(S.Amount), 0.00), {0}) MinAmount, ROUND(IFNULL(AVG(S.Amount), 0.00), {0}) AvgAmount, ROUND(IFNULL(SUM(S.LaborHand), 0.00), {0}) TotalLabor, ROUND(IFNULL(MAX(S.LaborHand), 0.00), {0}) MaxLabor, ROUND(IFNULL(MIN(S.LaborHand), 0.00), {0}) MinLabor, ROUND(IFNULL(AVG(S.LaborHand), 0.00), {0}) AvgLabor, ROUND(IFNULL(SUM(SC.Amount), 0.00), {0}) TotalConsumable, ROUND(IFNULL(MAX(SC.MaxAmount), 0.00), {0}) MaxConsumable, ROUND(IFNULL(MIN(SC.MinAmount), 0.00), {0}) MinConsumable, ROUND(IFNULL(TOTAL(SC.Amount) / SUM(SC.Lines), 0.00), {0}) AvgConsumable, ROUND(IFNULL(SUM(SP.Amount), 0.00), {0}) TotalSparePart, ROUND(IFNULL(MAX(SP.MaxAmount), 0.00), {0}) MaxSparePart, ROUND(IFNULL(MIN(SP.MinAmount), 0.00), {0}) MinSparePart, ROUND(IFNULL(TOTAL(SP.Amount) / SUM(SP.Lines), 0.00), {0}) AvgSparePart FROM Service S LEFT JOIN (SELECT IDService, SUM(Amount) Amount, MIN(Amount) MinAmount, MAX(Amount) MaxAmount, COUNT(*) Lines FROM ServiceConsumable GROUP BY IDService) SC ON SC.IDService = S.IDService LEFT JOIN (SELECT IDService, SUM(Amount) Amount, MIN(Amount) MinAmount, MAX(Amount) MaxAmount, COUNT(*) Lines FROM ServiceSparePart GROUP BY IDService) SP ON SP.IDService = S.IDService WHERE S.IsDone = 1 AND S.IDAuto = @IDAuto AND S.IDDriver = @IDDriver AND S.Date BETWEEN @DateStart AND @DateEnd GROUP BY strftime('%m', S.Date), strftime('%Y', S.Date), strftime('%W', S.Date) ORDER BY strftime('%m', S.Date), strftime('%Y', S.Date), strftime('%W', S.Date)";
        /// <summary>
        /// Has no GROUP BY, so it always returns exactly one row, even when no service matches. In
        /// that case Records is 0 and IFNULL turns every figure into 0. TOTAL returns a
        /// floating-point value, so the line averages never use integer division. When there are no
        /// lines, the division yields NULL and becomes 0.
        /// </summary>
        string statTotal = "SELECT COUNT(*) Records, ROUND(IFNULL(SUM(S.Amount), 0.00), {0}) TotalAmount, ROUND(IFNULL(MAX(S.Amount), 0.00), {0}) MaxAmount, ROUND(IFNULL(MIN(S.Amount), 0.00), {0}) MinAmount, ROUND(IFNULL(AVG(S.Amount), 0.00), {0}) AvgAmount, ROUND(IFNULL(SUM(S.LaborHand), 0.00), {0}) TotalLabor, ROUND(IFNULL(MAX(S.LaborHand), 0.00), {0}) MaxLabor, ROUND(IFNULL(MIN(S.LaborHand), 0.00), {0}) MinLabor, ROUND(IFNULL(AVG(S.LaborHand), 0.00), {0}) AvgLabor, ROUND(IFNULL(SUM(SC.Amount), 0.00), {0}) TotalConsumable, ROUND(IFNULL(MAX(SC.MaxAmount), 0.00), {0}) MaxConsumable, ROUND(IFNULL(MIN(SC.MinAmount), 0.00), {0}) MinConsumable, ROUND(IFNULL(TOTAL(SC.Amount) / SUM(SC.Lines), 0.00), {0}) AvgConsumable, ROUND(IFNULL(SUM(SP.Amount), 0.00), {0}) TotalSparePart, ROUND(IFNULL(MAX(SP.MaxAmount), 0.00), {0}) MaxSparePart, ROUND(IFNULL(MIN(SP.MinAmount), 0.00), {0}) MinSparePart, ROUND(IFNULL(TOTAL(SP.Amount) / SUM(SP.Lines), 0.00), {0}) AvgSparePart FROM Service S LEFT JOIN (SELECT IDService, SUM(Amount) Amount, MIN(Amount) MinAmount, MAX(Amount) MaxAmount, COUNT(*) Lines FROM ServiceConsumable GROUP BY IDService) SC ON SC.IDService = S.IDService LEFT JOIN (SELECT IDService, SUM(Amount) Amount, MIN(Amount) MinAmount, MAX(Amount) MaxAmount, COUNT(*) Lines FROM ServiceSparePart GROUP BY IDService) SP ON SP.IDService = S.IDService WHERE S.IsDone = 1 AND S.IDAuto = @IDAuto AND S.IDDriver = @IDDriver AND S.Date BETWEEN @DateStart AND @DateEnd ";
        /// <summary>
        /// The LEFT JOIN keeps services whose supplier is missing; they are grouped under a NULL
        /// description. Totals use the stored Service.Amount column rather than recomputing it from
        /// the line tables. The supplier with the highest total comes first.
        /// </summary>
        string statTopSupplier = "SELECT SP.Description Supplier, ROUND(IFNULL(SUM(SV.Amount), 0.00), {0}) Total, ROUND(IFNULL(MIN(SV.Amount), 0.00), {0}) MinAmount, ROUND(IFNULL(MAX(SV.Amount), 0.00), {0}) MaxAmount, ROUND(IFNULL(AVG(SV.Amount), 0.00), {0}) AvgAmount FROM Service SV LEFT JOIN Supplier SP ON SP.IDSupplier = SV.IDSupplier WHERE SV.IsDone = 1 AND  SV.IDAuto = @IDAuto AND SV.IDDriver = @IDDriver AND SV.Date BETWEEN @StartDate AND @EndDate GROUP BY SP.Description ORDER BY SUM(SV.Amount) DESC;";
        /// <summary>
        /// Has no date filter, so it covers every finished service of the car and driver. It
        /// returns one row per supplier and consumable pair, with the largest total first. Only
        /// lines whose service, supplier and consumable all exist are counted, because every join
        /// is an inner join.
        /// </summary>
        string statEstimationConsumable = "SELECT SP.Description Supplier, C.Description Consumable,  COUNT(*) Records,ROUND(IFNULL(SUM(SC.Amount), 0.00), {0}) TotalConsumable,ROUND(IFNULL(MIN(SC.Amount), 0.00), {0}) MinConsumable,ROUND(IFNULL(MAX(SC.Amount), 0.00), {0}) MaxConsumable,ROUND(IFNULL(AVG(SC.Amount), 0.00), {0}) AvgConsumable FROM Service S JOIN ServiceConsumable SC ON SC.IDService = S.IDService JOIN Supplier SP ON SP.IDSupplier = S.IDSupplier JOIN Consumable C ON C.IDConsumable = SC.IDConsumable WHERE S.IsDone = 1 AND S.IDAuto = @IDAuto AND S.IDDriver = @IDDriver GROUP BY SP.Description, C.Description ORDER BY SUM(SC.Amount) DESC;";
        /// <summary>
        /// Reuses the consumable column aliases for spare parts. The reader in GetEstimations works
        /// by column index, so the names do not matter there. The column order must stay the same
        /// as in statEstimationConsumable.
        /// </summary>
        string statEstimationSparePart = "SELECT SP.Description Supplier, SRP.Description SparePart,  COUNT(*) Records,ROUND(IFNULL(SUM(SSP.Amount), 0.00), {0}) TotalConsumable,ROUND(IFNULL(MIN(SSP.Amount), 0.00), {0}) MinConsumable,ROUND(IFNULL(MAX(SSP.Amount), 0.00), {0}) MaxConsumable,ROUND(IFNULL(AVG(SSP.Amount), 0.00), {0}) AvgConsumable FROM Service S JOIN ServiceSparePart SSP ON SSP.IDService = S.IDService JOIN Supplier SP ON SP.IDSupplier = S.IDSupplier JOIN SparePart SRP ON SRP.IDSparePart = SSP.IDSparePart WHERE S.IsDone = 1 AND S.IDAuto = @IDAuto AND S.IDDriver = @IDDriver GROUP BY SP.Description, SRP.Description ORDER BY SUM(SSP.Amount) DESC;";

        /// <summary>
        /// Filled by GetStatisticMonth, GetStatisticWeek or GetStatisticTotal, whichever ran last.
        /// Each of these assigns a new list rather than clearing the old one.
        /// </summary>
        public List<StatisticService> StatisticService = new List<StatisticService>();
        /// <summary>
        /// Replaced by a new list on each GetStatisticTopSupplier call.
        /// </summary>
        public List<StatisticTopSupplier> StatisticTopSupplier = new List<StatisticTopSupplier>();

        /// <summary>
        /// Both row lists start empty, so the find methods return null until something is loaded or
        /// created.
        /// </summary>
        public Service(SQLiteConnection connection)
        {
            Connection = connection;
            Rows = new List<ServiceRow>();
            DisplayRows = new List<ServiceDisplayRow>();
        }

        /// <summary>
        /// The new row is in state New and marked dirty, so the next Save inserts it and then sets
        /// its key.
        /// </summary>
        public ServiceRow NewServiceRow()
        {
            ServiceRow ServiceRow = new ServiceRow(true);
            Rows.Add(ServiceRow);

            return ServiceRow;
        }

        /// <summary>
        /// Looks up the display row with the same IDService. If one exists, it copies across only
        /// the car, supplier, kilometres and date. Supplier name, description, labor and amount
        /// keep their old values. If none exists, it builds a display row from the service row's
        /// current values and appends it.
        /// </summary>
        public void RefrehServiceDisplayRow(ServiceRow serviceRow)
        {
            IEnumerable<ServiceDisplayRow> rows = DisplayRows.Where(items => items.IDService.Equals(serviceRow.IDService));
            if (rows.Count() > 0)
            {
                ServiceDisplayRow row = rows.First();

                row.idAuto = serviceRow.idAuto;
                row.idSupplier = serviceRow.idSupplier;
                row.km = serviceRow.km;
                row.date = serviceRow.date;
            }
            else
            {
                // The supplier description for the new display row comes from the supplier table
                // held in the session, looked up by IDSupplier.
                DalvoTra.Tables.Supplier.SupplierRow supplier = Session.Database.Tables.Supplier.FindByID(serviceRow.idSupplier);
                // Amount here is the value computed from the service's child lines plus labor at
                // this moment, and it is stored as a fixed number. The new display row is in state
                // Record, so Save will only update it if it is later marked dirty.
                ServiceDisplayRow row = new ServiceDisplayRow(supplier.Description,
                                                              serviceRow.IDService,
                                                              serviceRow.IDAuto,
                                                              serviceRow.IDDriver,
                                                              serviceRow.IDSupplier,
                                                              serviceRow.IsDone,
                                                              serviceRow.Date,
                                                              serviceRow.Description,
                                                              serviceRow.KM,
                                                              serviceRow.LaborHand,
                                                              serviceRow.Amount);
                DisplayRows.Add(row);
            }

        }

        /// <summary>
        /// Appends the matching row to Rows without clearing the list first. FindOrGetById checks
        /// Rows before calling this, which keeps one key from being loaded twice. An unknown key
        /// adds nothing.
        /// </summary>
        public void GetDataById(long idService)
        {
            Command.Parameters.Clear();
            Command.CommandText = selectByIdStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDService", idService));
            Command.Prepare();

            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Values are read by position, so the cast for each index must match the
                    // column order of the Service table returned by SELECT *. A NULL description
                    // becomes an empty string, so later code never sees null there.
                    ServiceRow serviceRow = new ServiceRow((long)reader.GetValue(0),
                                                         (long)reader.GetValue(1),
                                                         (long)reader.GetValue(2),
                                                         (long)reader.GetValue(3),
                                                         (bool)reader.GetValue(4),
                                                         (DateTime)reader.GetValue(5),
                                                         reader.IsDBNull(6) ? string.Empty : (string)reader.GetValue(6),
                                                         (long)reader.GetValue(7),
                                                         (decimal)reader.GetValue(8));

                    Rows.Add(serviceRow);
                }

                reader.Close();
            }
        }

        /// <summary>
        /// Clears DisplayRows before querying, so on failure the list is left empty rather than
        /// holding the previous range.
        /// </summary>
        public void GetDataByRange(long idAuto, DateTime startingWith, DateTime endingWith)
        {
            DisplayRows.Clear();

            try
            {
                Command.Parameters.Clear();
                Command.CommandText = selectGetDataByIDAutoAndRangeStatement;

                // Both dates are bound as parameters and compared against Serv.Date with >= and
                // <=. A service dated exactly on either end is therefore included.
                Command.Parameters.AddRange(new SQLiteParameter[]{ new SQLiteParameter("@IDAuto", idAuto), 
                                                                   new SQLiteParameter("@StartingWith", startingWith), 
                                                                   new SQLiteParameter("@EndingWith", endingWith)});
                Command.Prepare();

                using (SQLiteDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Index 0 is the supplier description from the join. Index 1 onward follow
                        // the Service columns, so this mapping shifts if the table's column order
                        // changes. Index 9 becomes laborHand and index 10 the stored amount.
                        ServiceDisplayRow serviceRow = new ServiceDisplayRow((string)reader.GetValue(0),
                                                                             (long)reader.GetValue(1),
                                                                             (long)reader.GetValue(2),
                                                                             (long)reader.GetValue(3),
                                                                             (long)reader.GetValue(4),
                                                                             (bool)reader.GetValue(5),
                                                                             (DateTime)reader.GetValue(6),
                                                                             reader.IsDBNull(7) ? string.Empty : (string)reader.GetValue(7),
                                                                             (long)reader.GetValue(8),
                                                                             (decimal)reader.GetValue(9),
                                                                             (decimal)reader.GetValue(10));

                        DisplayRows.Add(serviceRow);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Computes the total from the database rather than from rows in memory. For example, with
        /// consumable lines of 10 and 5, one spare part of 20, labor of 30 and RoundBy 2, the
        /// result is 65.00.
        /// </summary>
        public decimal GetAmount(long idService)
        {
            Command.Parameters.Clear();
            // The rounding digits are placed into the SQL text before Prepare, because ROUND takes
            // them as part of the statement rather than as a bound parameter.
            Command.CommandText = String.Format(getAmount, Session.RoundBy);

            Command.Parameters.AddRange(new SQLiteParameter[] { new SQLiteParameter("@IDService", idService) });

            Command.Prepare();

            decimal result = 0.00m;
            // Execute the DataReader and access the data.
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The aggregate query yields a single row, so the loop sets result once.
                    // Convert.ToDecimal accepts the integer or floating-point value SQLite
                    // returns.
                    result = Convert.ToDecimal(reader.GetValue(0));
                }
                reader.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns the count of the whole Service table. The loop reads the single row COUNT
        /// produces.
        /// </summary>
        public int RowCount()
        {
            int rowCount = 0;

            Command.Parameters.Clear();
            Command.CommandText = selectCount;
            Command.Prepare();

            // Execute the DataReader and access the data.
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                // Always call Read before accessing data.
                while (reader.Read())
                {
                    rowCount = Convert.ToInt32(reader.GetValue(0));
                }

                reader.Close();
            }

            return rowCount;
        }

        /// <summary>
        /// Builds one StatisticService per month and year with finished services in the range. Rows
        /// come in the query's ORDER BY, month first and then year.
        /// </summary>
        public void GetStatisticMonth(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            // A new list is assigned before the query runs, so if it fails the field holds an
            // empty list rather than stale results.
            this.StatisticService = new List<StatisticService>();

            Command.Parameters.Clear();
            Command.CommandText = String.Format(statMonth, Session.RoundBy);

            Command.Parameters.AddRange(new SQLiteParameter[] { 
                                new SQLiteParameter("@IDAuto", idAuto),
                                new SQLiteParameter("@IDDriver", idDriver),
                                new SQLiteParameter("@DateStart", startDate),
                                new SQLiteParameter("@DateEnd", endDate)});

            Command.Prepare();

            try
            {
                using (SQLiteDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        StatisticService row = new StatisticService();

                        row.Records = Convert.ToInt32(reader.GetValue(0));
                        // strftime yields text, so Convert.ToInt32 parses it into a number.
                        row.Month = Convert.ToInt32(reader.GetValue(1));
                        row.Year = Convert.ToInt32(reader.GetValue(2));

                        // Indexes follow the select list, where amount figures sit at 3 to 6 and
                        // labor at 7 to 10. The assignment order here does not need to match.
                        row.TotalLabor = Convert.ToDouble(reader.GetValue(7));
                        row.MaxLabor = Convert.ToDouble(reader.GetValue(8));
                        row.MinLabor = Convert.ToDouble(reader.GetValue(9));
                        row.AvgLabor = Convert.ToDouble(reader.GetValue(10));

                        row.TotalAmount = Convert.ToDouble(reader.GetValue(3));
                        row.MaxAmount = Convert.ToDouble(reader.GetValue(4));
                        row.MinAmount = Convert.ToDouble(reader.GetValue(5));
                        row.AvgAmount = Convert.ToDouble(reader.GetValue(6));

                        row.TotalConsumable = Convert.ToDouble(reader.GetValue(11));
                        row.MaxConsumable = Convert.ToDouble(reader.GetValue(12));
                        row.MinConsumable = Convert.ToDouble(reader.GetValue(13));
                        row.AvgConsumable = Convert.ToDouble(reader.GetValue(14));

                        row.TotalSparePart = Convert.ToDouble(reader.GetValue(15));
                        row.MaxSparePart = Convert.ToDouble(reader.GetValue(16));
                        row.MinSparePart = Convert.ToDouble(reader.GetValue(17));
                        row.AvgSparePart = Convert.ToDouble(reader.GetValue(18));

                        this.StatisticService.Add(row);
                    }

                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same flow as GetStatisticMonth, but each row also carries a week number. Every index
        /// after the first is one higher because of the extra column.
        /// </summary>
        public void GetStatisticWeek(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            this.StatisticService = new List<StatisticService>();

            Command.Parameters.Clear();
            // The statistics methods share the same {0} formatting, so one RoundBy value applies
            // to every figure in the row.
            Command.CommandText = String.Format(statWeek, Session.RoundBy);

            Command.Parameters.AddRange(new SQLiteParameter[] { 
                                new SQLiteParameter("@IDAuto", idAuto),
                                new SQLiteParameter("@IDDriver", idDriver),
                                new SQLiteParameter("@DateStart", startDate),
                                new SQLiteParameter("@DateEnd", endDate)});

            Command.Prepare();

            try
            {
                using (SQLiteDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        StatisticService row = new StatisticService();

                        row.Records = Convert.ToInt32(reader.GetValue(0));
                        // Week text such as '00' to '53' becomes the integers 0 to 53.
                        row.Week = Convert.ToInt32(reader.GetValue(1));
                        row.Month = Convert.ToInt32(reader.GetValue(2));
                        row.Year = Convert.ToInt32(reader.GetValue(3));

                        row.TotalLabor = Convert.ToDouble(reader.GetValue(8));
                        row.MaxLabor = Convert.ToDouble(reader.GetValue(9));
                        row.MinLabor = Convert.ToDouble(reader.GetValue(10));
                        row.AvgLabor = Convert.ToDouble(reader.GetValue(11));

                        row.TotalAmount = Convert.ToDouble(reader.GetValue(4));
                        row.MaxAmount = Convert.ToDouble(reader.GetValue(5));
                        row.MinAmount = Convert.ToDouble(reader.GetValue(6));
                        row.AvgAmount = Convert.ToDouble(reader.GetValue(7));

                        row.TotalConsumable = Convert.ToDouble(reader.GetValue(12));
                        row.MaxConsumable = Convert.ToDouble(reader.GetValue(13));
                        row.MinConsumable = Convert.ToDouble(reader.GetValue(14));
                        row.AvgConsumable = Convert.ToDouble(reader.GetValue(15));

                        row.TotalSparePart = Convert.ToDouble(reader.GetValue(16));
                        row.MaxSparePart = Convert.ToDouble(reader.GetValue(17));
                        row.MinSparePart = Convert.ToDouble(reader.GetValue(18));
                        row.AvgSparePart = Convert.ToDouble(reader.GetValue(19));

                        this.StatisticService.Add(row);
                    }

                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Because statTotal has no grouping, the list ends up with exactly one entry after a
        /// successful call.
        /// </summary>
        public void GetStatisticTotal(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            this.StatisticService = new List<StatisticService>();

            Command.Parameters.Clear();
            // This statement carries no date-part columns, so the figures start at index 1.
            Command.CommandText = String.Format(statTotal, Session.RoundBy);

            Command.Parameters.AddRange(new SQLiteParameter[] { 
                                new SQLiteParameter("@IDAuto", idAuto),
                                new SQLiteParameter("@IDDriver", idDriver),
                                new SQLiteParameter("@DateStart", startDate),
                                new SQLiteParameter("@DateEnd", endDate)});

            Command.Prepare();

            try
            {
                using (SQLiteDataReader reader = Command.ExecuteReader())
                {
                    // The loop runs once, since the aggregate returns a single row.
                    while (reader.Read())
                    {
                        StatisticService row = new StatisticService();

                        row.Records = Convert.ToInt32(reader.GetValue(0));

                        row.TotalAmount = Convert.ToDouble(reader.GetValue(1));
                        row.MaxAmount = Convert.ToDouble(reader.GetValue(2));
                        row.MinAmount = Convert.ToDouble(reader.GetValue(3));
                        row.AvgAmount = Convert.ToDouble(reader.GetValue(4));

                        row.TotalLabor = Convert.ToDouble(reader.GetValue(5));
                        row.MaxLabor = Convert.ToDouble(reader.GetValue(6));
                        row.MinLabor = Convert.ToDouble(reader.GetValue(7));
                        row.AvgLabor = Convert.ToDouble(reader.GetValue(8));

                        row.TotalConsumable = Convert.ToDouble(reader.GetValue(9));
                        row.MaxConsumable = Convert.ToDouble(reader.GetValue(10));
                        row.MinConsumable = Convert.ToDouble(reader.GetValue(11));
                        row.AvgConsumable = Convert.ToDouble(reader.GetValue(12));

                        row.TotalSparePart = Convert.ToDouble(reader.GetValue(13));
                        row.MaxSparePart = Convert.ToDouble(reader.GetValue(14));
                        row.MinSparePart = Convert.ToDouble(reader.GetValue(15));
                        row.AvgSparePart = Convert.ToDouble(reader.GetValue(16));

                        this.StatisticService.Add(row);
                    }

                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills StatisticTopSupplier with one entry per supplier description, largest total first.
        /// </summary>
        public void GetStatisticTopSupplier(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            this.StatisticTopSupplier = new List<StatisticTopSupplier>();

            Command.Parameters.Clear();
            Command.CommandText = String.Format(statTopSupplier, Session.RoundBy);

            Command.Parameters.AddRange(new SQLiteParameter[] { 
                                new SQLiteParameter("@IDAuto", idAuto),
                                new SQLiteParameter("@IDDriver", idDriver),
                                new SQLiteParameter("@StartDate", startDate),
                                new SQLiteParameter("@EndDate", endDate)});

            Command.Prepare();

            try
            {
                using (SQLiteDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        StatisticTopSupplier row = new StatisticTopSupplier();

                        // A NULL supplier description, from a service with no matching supplier,
                        // becomes an empty string through DBNull's ToString.
                        row.Supplier = reader.GetValue(0).ToString();
                        row.Total = Convert.ToDecimal(reader.GetValue(1));
                        row.Min = Convert.ToDecimal(reader.GetValue(2));
                        row.Max = Convert.ToDecimal(reader.GetValue(3));
                        row.Avg = Convert.ToDecimal(reader.GetValue(4));

                        this.StatisticTopSupplier.Add(row);
                    }

                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs two queries in sequence on the same Command. Consumable lines go to
        /// EstimationService.Consumables and spare-part lines to EstimationService.SpareParts.
        /// Neither query filters by date. There is no catch block here, so a failure propagates
        /// with EstimationService left partly filled.
        /// </summary>
        public void GetEstimations(long idAuto, long idDriver)
        {
            // A new object is created on every call, so earlier estimation lines are dropped
            // rather than added to.
            this.EstimationService = new EstimationService();

            //Consumables bet Supplier
            Command.Parameters.Clear();
            Command.CommandText = String.Format(statEstimationConsumable, Session.RoundBy);

            Command.Parameters.AddRange(new SQLiteParameter[] { 
                                new SQLiteParameter("@IDAuto", idAuto),
                                new SQLiteParameter("@IDDriver", idDriver)});

            Command.Prepare();

            // Index 2, the record count, is not read. The using block closes this reader before
            // the Command is reused for the second query.
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    EstimationLineService row = new EstimationLineService();

                    row.Supplier = reader.GetValue(0).ToString();
                    row.Consumable = reader.GetValue(1).ToString();
                    row.Total = Convert.ToDecimal(reader.GetValue(3));
                    row.Min = Convert.ToDecimal(reader.GetValue(4));
                    row.Max = Convert.ToDecimal(reader.GetValue(5));
                    row.Avg = Convert.ToDecimal(reader.GetValue(6));

                    this.EstimationService.Consumables.Add(row);
                }

                reader.Close();
            }

            //SparePart bet Supplier
            Command.Parameters.Clear();
            // Parameters are cleared and bound again because the first query's bindings stay on
            // the shared Command until then.
            Command.CommandText = String.Format(statEstimationSparePart, Session.RoundBy);

            Command.Parameters.AddRange(new SQLiteParameter[] { 
                                new SQLiteParameter("@IDAuto", idAuto),
                                new SQLiteParameter("@IDDriver", idDriver)});

            Command.Prepare();

            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    EstimationLineService row = new EstimationLineService();

                    row.Supplier = reader.GetValue(0).ToString();
                    row.SparePart = reader.GetValue(1).ToString();
                    row.Total = Convert.ToDecimal(reader.GetValue(3));
                    row.Min = Convert.ToDecimal(reader.GetValue(4));
                    row.Max = Convert.ToDecimal(reader.GetValue(5));
                    row.Avg = Convert.ToDecimal(reader.GetValue(6));

                    this.EstimationService.SpareParts.Add(row);
                }

                reader.Close();
            }
        }

        /// <summary>
        /// Runs the insert and then reads back the key, so both steps must run on this connection
        /// with no other insert into Service in between. Otherwise MAX(IDService) could belong to
        /// another row.
        /// </summary>
        public void Insert(ServiceRow serviceRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDAuto", serviceRow.IDAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDDriver", serviceRow.IDDriver));
            Command.Parameters.Add(new SQLiteParameter("@IDSupplier", serviceRow.IDSupplier));
            Command.Parameters.Add(new SQLiteParameter("@IsDone", serviceRow.IsDone));
            Command.Parameters.Add(new SQLiteParameter("@Date", serviceRow.Date));
            Command.Parameters.Add(new SQLiteParameter("@Description", serviceRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@KM", serviceRow.KM));
            // Amount is read through the ServiceRow property even for a display row, because
            // ServiceDisplayRow hides Amount with new rather than overriding it. The inserted
            // value is therefore the one computed from child lines.
            Command.Parameters.Add(new SQLiteParameter("@Amount", serviceRow.Amount));
            Command.Parameters.Add(new SQLiteParameter("@LaborHand", serviceRow.LaborHand));

            Command.Prepare();

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            Command.Parameters.Clear();
            // A second statement on the same Command, so the insert's parameters must be cleared
            // first.
            Command.CommandText = newInsertedIDStatement;

            Command.Prepare();

            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                reader.Read();
                // The table holds at least the row just inserted, so Read finds the one MAX row
                // and GetValue(0) is not NULL.
                serviceRow.IDService = (long)reader.GetValue(0);
                reader.Close();
            }

            serviceRow.RowState = RowItem.eRowState.Record;
            // The IDService setter above marked the row dirty; a stored row is clean again.
            serviceRow.IsDirty = false;
        }

        /// <summary>
        /// Writes every column except IDDriver, matched on IDService, then clears the dirty flag so
        /// a later Save skips the row.
        /// </summary>
        public void Update(ServiceRow ServiceRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDAuto", ServiceRow.IDAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDSupplier", ServiceRow.IDSupplier));
            Command.Parameters.Add(new SQLiteParameter("@IsDone", ServiceRow.IsDone));
            Command.Parameters.Add(new SQLiteParameter("@Date", ServiceRow.Date));
            Command.Parameters.Add(new SQLiteParameter("@Description", ServiceRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@KM", ServiceRow.KM));
            Command.Parameters.Add(new SQLiteParameter("@Amount", ServiceRow.Amount));
            Command.Parameters.Add(new SQLiteParameter("@LaborHand", ServiceRow.LaborHand));
            // The key is bound last but matched by name, so parameter order does not matter.
            Command.Parameters.Add(new SQLiteParameter("@IDService", ServiceRow.IDService));

            Command.Prepare();

            Command.ExecuteNonQuery();
            ServiceRow.IsDirty = false;
        }

        /// <summary>
        /// Deletes the service and its lines in the database, then removes the row from Rows. A
        /// display row passed here is deleted in the database but stays in DisplayRows.
        /// </summary>
        public void Delete(ServiceRow ServiceRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDService", ServiceRow.IDService));

            Command.Prepare();
            Command.ExecuteNonQuery();

            // List.Remove compares by reference, so only this exact object leaves Rows.
            Rows.Remove(ServiceRow);
        }

        /// <summary>
        /// Writes every pending change in one transaction. The transaction is committed only after
        /// both lists have been processed. An exception before Commit disposes the transaction,
        /// which rolls it back.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();

            // A row that is New becomes Record after Insert, and a Record row is written only when
            // dirty. A row marked Deleted is removed from the database and from the list.
            for (int i = 0; i < Rows.Count; i++)
            {
                ServiceRow row = Rows[i];

                switch (row.RowState)
                {
                    case RowItem.eRowState.New:
                        {
                            Insert(row);
                            break;
                        }
                    case RowItem.eRowState.Record:
                        {
                            if (row.IsDirty)
                                Update(row);
                            break;
                        }
                    case RowItem.eRowState.Deleted:
                        {
                            Delete(row);
                            // Delete has just removed this row from Rows, which shifts the next
                            // row into index i. Stepping back one keeps the loop from skipping it.
                            i--;
                            break;
                        }
                }
            }

            // The same states are handled for display rows, so one Save writes both lists within
            // the same transaction.
            for (int i = 0; i < DisplayRows.Count; i++)
            {
                ServiceRow row = DisplayRows[i];

                switch (row.RowState)
                {
                    case RowItem.eRowState.New:
                        {
                            Insert(row);
                            break;
                        }
                    case RowItem.eRowState.Record:
                        {
                            if (row.IsDirty)
                                Update(row);
                            break;
                        }
                    case RowItem.eRowState.Deleted:
                        {
                            Delete(row);
                            // Delete removes from Rows, not from DisplayRows, so this list keeps
                            // its length and the index does not step back.
                            break;
                        }
                }
            }

            transaction.Commit();

            // Runs only after a successful commit, dropping any row still marked Deleted from
            // Rows.
            Rows.RemoveAll(del => del.RowState.Equals(RowItem.eRowState.Deleted));
        }

        /// <summary>
        /// Searches Rows in memory only and returns the first row with the key, or null. Count and
        /// then First enumerate the filter twice.
        /// </summary>
        public ServiceRow FindByID(long idServiceRow)
        {
            IEnumerable<ServiceRow> items = Rows.Where(Services => Services.IDService.Equals(idServiceRow));
            if (items.Count() > 0)
                return items.First();

            return null;
        }

        public ServiceDisplayRow FindDisplayByID(long idServiceDisplayRow)
        {
            IEnumerable<ServiceDisplayRow> rows = DisplayRows.Where(items => items.IDService.Equals(idServiceDisplayRow));
            if (rows.Count() > 0)
                return rows.First();

            return null;
        }

        /// <summary>
        /// Checks memory first and falls back to the database. Returns null only when the key
        /// exists in neither.
        /// </summary>
        public ServiceRow FindOrGetById(long idServiceRow)
        {
            ServiceRow row = FindByID(idServiceRow);
            if (row == null)
            {
                // Loading appends to Rows, so the second FindByID can find the row just read.
                GetDataById(idServiceRow);
                row = FindByID(idServiceRow);
            }
            return row;
        }

        /// <summary>
        /// One service as held in memory. The fields are public and have no change tracking, while
        /// the properties mark the row dirty so Save knows to update it.
        /// </summary>
        public class ServiceRow : RowItem
        {
            public long idService = 0;
            public long idAuto = 0;
            public long idDriver = 0;
            public long idSupplier = 0;
            public bool isDone = false;
            public DateTime date;
            public string description;
            public long km = 0;
            public decimal laborHand = 0.00m;

            public ServiceRow() { }

            /// <summary>
            /// Marks the row as New and dirty, so the next Save inserts it.
            /// </summary>
            public ServiceRow(bool isDirty)
            {
                IsDirty = true;
                RowState = eRowState.New;
            }

            /// <summary>
            /// Used when loading from the database. Fields are set directly rather than through the
            /// properties, so loading does not mark the row dirty.
            /// </summary>
            public ServiceRow(long idService, 
                              long idAuto, 
                              long idDriver, 
                              long idSupplier, 
                              bool isDone, 
                              DateTime date,
                              string description,
                              long km,
                              decimal laborHand)
            {
                RowState = eRowState.Record;

                this.idService = idService;
                this.idAuto = idAuto;
                this.idDriver = idDriver;
                this.idSupplier = idSupplier;
                this.isDone = isDone;
                this.date = date;
                this.description = description;
                this.km = km;
                this.laborHand = laborHand;
            }

            public long IDService { get { return idService; } set { idService = value; IsDirty = true; } }
            public long IDAuto { get { return idAuto; } set { idAuto = value; IsDirty = true; } }
            /// <summary>
            /// Unlike the other setters, this one leaves IsDirty unchanged.
            /// </summary>
            public long IDDriver { get { return idDriver; } set { idDriver = value; } }
            public long IDSupplier { get { return idSupplier; } set { idSupplier = value; IsDirty = true; } }
            public bool IsDone { get { return isDone; } set { isDone = value; IsDirty = true; } }
            public DateTime Date { get { return date; } set { date = value; IsDirty = true; } }
            public string Description { get { return description; } set { description = value; IsDirty = true; } }
            public long KM { get { return km; } set { km = value; IsDirty = true; } }
            public decimal LaborHand { get { return laborHand; } set { laborHand = value; IsDirty = true; } }
            /// <summary>
            /// Computed on each read, not stored. It sums the amounts of the service's consumable
            /// and spare-part lines, then adds labor. For example, lines of 12.50 and 7.50 with
            /// labor 40 give 60.00. A null line array counts as 0. The result depends on what the
            /// child tables hold in memory, so LoadChilds should run before reading it.
            /// </summary>
            public decimal Amount
            {
                get
                {
                    decimal consumableSum = 0;
                    decimal sparePartSum = 0;
                    if (GetServiceConsumables != null)
                    {
                        var consumable = GetServiceConsumables.Select(consumables => consumables.Amount);
                        consumableSum = consumable.Sum();
                    }
                    if (GetServiceSpareParts != null)
                    {
                        var sparepart = GetServiceSpareParts.Select(spareparts => spareparts.Amount);
                        sparePartSum = sparepart.Sum();
                    }
                    return sparePartSum + consumableSum + laborHand;
                }
            }

            /// <summary>
            /// Asks the consumable and spare-part tables to load the lines for this IDService.
            /// Amount and the two line getters read from those tables afterward.
            /// </summary>
            public void LoadChilds()
            {
                Session.Database.Tables.ServiceConsumable.GetRowsByIDService(this.IDService);
                Session.Database.Tables.ServiceSparePart.GetRowsByIDService(this.IDService);
            }

            /// <summary>
            /// Looks up the lines on every access, so the array reflects the current contents of
            /// the consumable table.
            /// </summary>
            public ServiceConsumable.ServiceConsumableRow[] GetServiceConsumables
            {
                get { return Session.Database.Tables.ServiceConsumable.GetServiceConsumableByIDService(this.IDService); }
            }

            public ServiceSparePart.ServiceSparePartRow[] GetServiceSpareParts
            {
                get { return Session.Database.Tables.ServiceSparePart.GetServiceSparePartByIDService(this.IDService); }
            }
        }

        /// <summary>
        /// A service row that also carries the supplier description and a fixed amount read from
        /// the database. Save treats it like a ServiceRow.
        /// </summary>
        public class ServiceDisplayRow : ServiceRow
        {
            string supplier;
            /// <summary>
            /// Holds the amount as loaded or copied, independent of the child lines. It changes
            /// only when the setter is used.
            /// </summary>
            decimal amount = 0;

            public ServiceDisplayRow() { }

            public ServiceDisplayRow(bool isDirty)
            {
                IsDirty = true;
                RowState = eRowState.New;
            }

            /// <summary>
            /// Fields are assigned directly, so a freshly built display row is not dirty and Save
            /// will not update it unless something changes later.
            /// </summary>
            public ServiceDisplayRow(string supplier,
                                     long idService,
                                     long idAuto,
                                     long idDriver,
                                     long idSupplier,
                                     bool isDone,
                                     DateTime date,
                                     string description,
                                     long km,
                                     decimal laborHand,
                                     decimal amount)
            {
                RowState = eRowState.Record;

                this.supplier = supplier;
                this.idService = idService;
                this.idAuto = idAuto;
                this.idDriver = idDriver;
                this.idSupplier = idSupplier;
                this.isDone = isDone;
                this.description = description;
                this.date = date;
                this.laborHand = laborHand;
                this.amount = amount;
                this.km = km;
            }

            public string Supplier { get { return supplier; } set { supplier = value; IsDirty = true; } }
            /// <summary>
            /// Hides the base Amount with new. A ServiceDisplayRow reference reads this stored
            /// value, while a ServiceRow reference to the same object reads the computed sum.
            /// Setting it does not mark the row dirty.
            /// </summary>
            public new decimal Amount { get { return amount; } set { amount = value; } }
        }
    }
}
