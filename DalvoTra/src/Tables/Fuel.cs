/*
 * Keeps Fuel records for one program in memory and moves them to and from a SQLite database
 * through the Command and Connection inherited from TableItem. Rows holds editable FuelRow objects
 * that GetDataAll or GetDataById load and NewFuelRow creates. Save walks Rows inside one
 * transaction and calls Insert, Update or Delete according to each row's RowState and IsDirty
 * flag. DisplayRows holds FuelDisplayRow objects that carry the supplier name; GetDataByRange
 * fills it and RefrehFuelDisplayRow keeps it in step with edits. The statistic methods run
 * aggregate queries rounded to Session.RoundBy decimals and replace the Statistic,
 * StatisticTopSupplier or Estimation results that callers read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data.Common;
using DalvoTra.Helper;

namespace DalvoTra.Tables
{
    /// <summary>
    /// Table gateway for Fuel. The SQL text lives in private fields, and each public method pairs
    /// one of them with fresh parameters on the inherited Command.
    /// </summary>
    public class Fuel : TableItem
    {
        /// <summary>
        /// Editable rows that Save writes back. Loading and creating methods append here, and
        /// Delete removes entries.
        /// </summary>
        public List<FuelRow> Rows;
        /// <summary>
        /// Rows read together with their supplier description for display. GetDataByRange clears
        /// and refills this list; RefrehFuelDisplayRow updates or adds single entries.
        /// </summary>
        public List<FuelDisplayRow> DisplayRows;
        /// <summary>
        /// Column list and parameter names must line up one to one, and Insert binds every
        /// parameter here. IDFuel is left out, so the database assigns it and Insert reads it back
        /// afterwards.
        /// </summary>
        private string insertStatement =    "INSERT INTO Fuel " +
                                            "           (IDAuto, " +
                                            "           IDDriver, " +
                                            "  		    IDSupplier, " +
                                            "  		    Date, " +
                                            "  		    Price, " +
                                            "  		    KM, " +
                                            "  		    Liter, " +
                                            "  		    Amount) " +
                                            "   VALUES (@IDAuto, " +
                                            "           @IDDriver, " +
                                            "           @IDSupplier, " +
                                            "           @Date, " +
                                            "           @Price, " +
                                            "           @KM, " +
                                            "           @Liter, " +
                                            "           @Amount);";

        private string updateStatement =    "UPDATE Fuel " +
                                            "   SET IDAuto = @IDAuto, " +
                                            "       IDDriver = @IDDriver, " +
                                            "  		IDSupplier = @IDSupplier, " +
                                            "  		Date = @Date, " +
                                            "  		Price = @Price, " +
                                            "  		KM = @KM, " +
                                            "  		Liter = @Liter, " +
                                            "  		Amount = @Amount " +
                                            " WHERE IDFuel = @IDFuel";

        /// <summary>
        /// Deletes by key only. If no record has that key, the statement removes nothing and raises
        /// no error.
        /// </summary>
        private string deleteStatement = "DELETE FROM Fuel WHERE IDFuel = @IDFuel";
        
        /// <summary>
        /// Returns the largest key in the table, which Insert takes as the key of the row it has
        /// just written.
        /// </summary>
        private string newInsertedIDStatement = "SELECT MAX(IDFuel) IDFuel FROM Fuel";
        
        /// <summary>
        /// Selects all columns in table order, newest key first. GetDataAll reads them by position,
        /// so its casts assume IDFuel, IDAuto, IDDriver, IDSupplier, Date, Price, KM, Liter, Amount
        /// in that order.
        /// </summary>
        private string selectStatement = "SELECT * FROM Fuel ORDER BY IDFuel DESC";

        /// <summary>
        /// Same column layout as selectStatement, limited to a single key.
        /// </summary>
        private string selectByIdStatement = "SELECT * FROM Fuel WHERE IDFuel = @IDFuel";

        private string selectCount = "SELECT COUNT(*) FROM Fuel";

        /// <summary>
        /// Column 0 is the supplier description, followed by every Fuel column; GetDataByRange
        /// reads this layout by position. The inner JOIN drops fuel records whose IDSupplier has no
        /// matching Supplier row. Both date bounds are inclusive, and rows come back by ascending
        /// key.
        /// </summary>
        private string selectGetDataByIDAutoAndRangeStatement =
                                            "SELECT S.Description Supplier, " +
                                            "       F.* " +
                                            "  FROM Fuel F " +
                                            "  JOIN Supplier S ON S.IDSupplier = F.IDSupplier" +
                                            " WHERE IDAuto = @IDAuto " +
                                            " AND IDDriver = @IDDriver " +
                                            " AND Date >= @StartingWith " +
                                            " AND Date <= @EndingWith" +
                                            " ORDER BY IDFuel";

        /// <summary>
        /// String.Format fills the {0} placeholders with Session.RoundBy, which sets the number of
        /// decimals for ROUND; with RoundBy 2, a sum of 12.346 comes back as 12.35. Without GROUP
        /// BY the aggregate always returns exactly one row, even when nothing matches. In that case
        /// COUNT gives 0 and IFNULL turns the NULL sums, minima, maxima and averages into 0.
        /// </summary>
        private string statTotal =
                                            "SELECT COUNT(*) Record, " +
                                            "       ROUND(IFNULL(SUM(Amount),0.00), {0}) TotalAmount, " +
                                            "       ROUND(IFNULL(MAX(Amount),0.00), {0}) MaxAmount, " +
                                            "       ROUND(IFNULL(MIN(Amount),0.00), {0}) MinAmount, " +
                                            "       ROUND(IFNULL(AVG(Amount),0.00), {0}) MediaAmount," +
                                            "       ROUND(IFNULL(SUM(Liter), 0.00), {0}) TotalLiter, " +
                                            "       ROUND(IFNULL(MAX(Liter), 0.00), {0}) MaxLiter, " +
                                            "       ROUND(IFNULL(MIN(Liter), 0.00), {0}) MinLiter, " +
                                            "       ROUND(IFNULL(AVG(Liter), 0.00), {0}) AvgLiter," +
                                            "       ROUND(IFNULL(Min(Price),0.00), {0}) MinPrice, " +
                                            "       ROUND(IFNULL(Max(Price),0.00), {0}) MaxPrice, " +
                                            "       ROUND(IFNULL(AVG(Price),0.00), {0}) MediaPrice " +
                                            "  FROM Fuel " +
                                            " WHERE IDAuto = @IDAuto " +
                                            " AND   IDDriver = @IDDriver" +
                                            "  AND Date BETWEEN @StartDate AND @EndDate";

        /// <summary>
        /// Groups by calendar month and year taken from Date as stored, giving one result row per
        /// month that has data; months with no records produce no row. strftime returns text such
        /// as '03'. Ordering is by month first, then year, so when the range spans two years the
        /// January rows of both years come before any February row.
        /// </summary>
        private string statMonth =          "SELECT strftime('%m', Date) Month, " +
                                            "       strftime('%Y', Date) Year, " +
                                            "       COUNT(*) Record, " +
                                            "       ROUND(IFNULL(SUM(Amount),0.00),{0}) TotalAmount, " +
                                            "       ROUND(IFNULL(AVG(Amount),0.00), {0}) MediaAmount, " +
                                            "       ROUND(IFNULL(MIN(Amount),0.00), {0}) MinAmount," +
                                            "       ROUND(IFNULL(MAX(Amount),0.00), {0}) MaxAmount, " +
                                            "       ROUND(IFNULL(Min(Price),0.00), {0}) MinPrice, " +
                                            "       ROUND(IFNULL(Max(Price),0.00), {0}) MaxPrice, " +
                                            "       ROUND(IFNULL(AVG(Price),0.00), {0}) MediaPrice " +
                                            "  FROM Fuel " +
                                            " WHERE IDAuto = @IDAuto " +
                                            "   AND IDDriver = @IDDriver" +
                                            "   AND Date BETWEEN @StartDate AND @EndDate" +
                                            " GROUP BY strftime('%m', Date), strftime('%Y', Date)" +
                                            " ORDER BY strftime('%m', Date), strftime('%Y', Date) ";

        /// <summary>
        /// Groups by week number (%W: weeks start on Monday, numbered 00 to 53), month and year
        /// after converting Date to local time. Because month is part of the key, a week that
        /// crosses a month boundary yields two rows, one per month. Ordering is week, then month,
        /// then year.
        /// </summary>
        private string statWeek =           "SELECT strftime('%W',Date,'localtime') Week, " +
                                            "       strftime('%m',Date,'localtime') Month, " +
                                            "       strftime('%Y',Date,'localtime') Year, " +
                                            "       COUNT(*) Record," +
                                            "       ROUND(IFNULL(SUM(Amount),0.00),{0}) TotalAmount, " +
                                            "       ROUND(IFNULL(AVG(Amount),0.00), {0}) MediaAmount, " +
                                            "       ROUND(IFNULL(MIN(Amount),0.00), {0}) MinAmount," +
                                            "       ROUND(IFNULL(MAX(Amount),0.00), {0}) MaxAmount, " +
                                            "       ROUND(IFNULL(Min(Price),0.00), {0}) MinPrice, " +
                                            "       ROUND(IFNULL(Max(Price),0.00), {0}) MaxPrice, " +
                                            "       ROUND(IFNULL(AVG(Price),0.00), {0}) MediaPrice " +
                                            "  FROM Fuel " +
                                            " WHERE IDAuto = @IDAuto " +
                                            "   AND IDDriver = @IDDriver" +
                                            "   AND Date BETWEEN @StartDate AND @EndDate" +
                                            " GROUP BY strftime('%W',Date,'localtime'), strftime('%m',Date,'localtime'), strftime('%Y',Date,'localtime')" +
                                            "ORDER BY strftime('%W',Date,'localtime'), strftime('%m',Date,'localtime'), strftime('%Y',Date,'localtime')";

        /// <summary>
        /// Sum, minimum, maximum and average of Amount per supplier description, largest total
        /// first. The LEFT JOIN keeps fuel records without a matching supplier; they fall into one
        /// group whose description is NULL.
        /// </summary>
        private string statTopSupplier = 
                                            "SELECT S.Description Supplier, " +
                                            "       ROUND(IFNULL(SUM(F.Amount), 0.00), {0}) Total, " +
                                            "       ROUND(IFNULL(MIN(F.Amount), 0.00), {0}) MinAmount, " +
                                            "       ROUND(IFNULL(MAX(F.Amount), 0.00), {0}) MaxAmount, " +
                                            "       ROUND(IFNULL(AVG(F.Amount), 0.00), {0}) AvgAmount " +
                                            "  FROM Fuel F " +
                                            "  LEFT JOIN Supplier S ON S.IDSupplier = F.IDSupplier " +
                                            " WHERE F.IDAuto = @IDAuto " +
                                            "   AND F.IDDriver = @IDDriver" +
                                            "   AND F.Date BETWEEN @StartDate AND @EndDate " +
                                            " GROUP BY S.Description " +
                                            " ORDER BY SUM(F.Amount) DESC;";

        /// <summary>
        /// Per-supplier figures over every fill for the vehicle and driver except the single most
        /// recent one by Date; no date range applies. With only one fill recorded, the subquery
        /// excludes it and no rows come back. If two fills share the latest Date, the query does
        /// not fix which one is excluded.
        /// </summary>
        private string statEstimation = 
                                            "SELECT S.Description Supplier, " +
                                            "       ROUND(IFNULL(SUM(F.Amount), 0.00), {0}) TotalAmount, " +
                                            "       ROUND(IFNULL(MIN(F.Amount), 0.00), {0}) MinAmount, " +
                                            "       ROUND(IFNULL(MAX(F.Amount), 0.00), {0}) MaxAmount, " +
                                            "       ROUND(IFNULL(AVG(F.Amount), 0.00), {0}) AvgAmount, " +
                                            "       ROUND(IFNULL(AVG(F.Price), 0.00), {0}) AvgPrice, " +
                                            "       ROUND(IFNULL(MAX(F.Price), 0.00), {0}) MaxPrice, " +
                                            "       ROUND(IFNULL(MIN(F.Price), 0.00), {0}) MinPrice, " +
                                            "       COUNT(*) Records " +
                                            "  FROM Fuel F " +
                                            "  LEFT JOIN Supplier S ON S.IDSupplier = F.IDSupplier " +
                                            " WHERE F.IDAuto = @IDAuto " +
                                            "   AND F.IDDriver = @IDDriver" +
                                            "   AND F.IDFuel NOT IN (" +
                                            "      SELECT FF.IDFuel " +
                                            "        FROM Fuel FF " +
                                            "       WHERE FF.IDAuto = @IDAuto " +
                                            "         AND FF.IDDriver = @IDDriver" +
                                            "       ORDER BY FF.Date DESC" +
                                            "       LIMIT 1" +
                                            ") " +
                                            " GROUP BY S.Description " +
                                            " ORDER BY SUM(F.Amount) DESC;";

        /// <summary>
        /// Amount, Price and KM of the newest fill once the newest one is excluded, that is, the
        /// second most recent by Date. Returns no row when fewer than two fills exist.
        /// </summary>
        private string statEstimationPrevious =
                                            "SELECT Amount, " +
                                            "       Price, " +
                                            "       KM FROM Fuel " +
                                            " WHERE IDAuto = @IDAuto " +
                                            "   AND IDDriver = @IDDriver" +
                                            "   AND IDFuel NOT IN (" +
                                            "       SELECT IDFuel" +
                                            "         FROM Fuel" +
                                            "        WHERE IDAuto = @IDAuto " +
                                            "          AND IDDriver = @IDDriver" +
                                            "        ORDER BY Date DESC" +
                                            "        LIMIT 1 " +
                                            ")" +
                                            "ORDER BY DATE DESC" +
                                            " LIMIT 1";

        /// <summary>
        /// Amount, Price and KM of the most recent fill by Date for the vehicle and driver; returns
        /// no row when none exist.
        /// </summary>
        private string statEstimationLast =
                                            "SELECT Amount, " +
                                            "       Price, " +
                                            "       KM" +
                                            "  FROM Fuel" +
                                            " WHERE IDAuto = @IDAuto " +
                                            "   AND IDDriver = @IDDriver" +
                                            " ORDER BY Date DESC" +
                                            " LIMIT 1";

        /// <summary>
        /// Result of the last GetStatisticTotal, GetStatisticMonth or GetStatisticWeek call. Each
        /// call replaces the list instead of clearing it, so a reference held from an earlier call
        /// keeps the old results.
        /// </summary>
        public List<StatisticInfo> Statistic = new List<StatisticInfo>();
        /// <summary>
        /// Result list of GetStatisticTopSupplier. GetEstimations also replaces it with an empty
        /// list.
        /// </summary>
        public List<StatisticTopSupplier> StatisticTopSupplier = new List<StatisticTopSupplier>();
        /// <summary>
        /// Result of GetEstimations; every call replaces it with a new object.
        /// </summary>
        public EstimationFuel Estimation = new EstimationFuel();


        /// <summary>
        /// Stores the connection and starts with empty lists. Nothing is read from the database
        /// until a GetData method runs.
        /// </summary>
        public Fuel(SQLiteConnection connection)
        {
            Connection = connection;
            Rows = new List<FuelRow>();
            DisplayRows = new List<FuelDisplayRow>();
        }

        /// <summary>
        /// Creates a row marked New and dirty and adds it to Rows, so the next Save inserts it. It
        /// has no key until Insert reads one back.
        /// </summary>
        public FuelRow NewFuelRow()
        {
            var fuelRow = new FuelRow(true);
            Rows.Add(fuelRow);
            return fuelRow;

        }

        /// <summary>
        /// Keeps DisplayRows in step with an edited or inserted FuelRow, matching on IDFuel.
        /// </summary>
        public void RefrehFuelDisplayRow(FuelRow fuelRow)
        {
            var display = DisplayRows.Where(items => items.IDFuel.Equals(fuelRow.IDFuel));
            // An existing display row is updated in place by writing its backing fields. This
            // leaves the display row's IsDirty flag and its supplier name unchanged.
            if (display.Count() > 0)
            {
                FuelDisplayRow f = display.First();
                f.idAuto = fuelRow.idAuto;
                f.idSupplier = fuelRow.idSupplier;
                f.km = fuelRow.km;
                f.liters = fuelRow.liters;
                f.price = fuelRow.price;
                f.date = fuelRow.date;
                f.amount = fuelRow.amount;
            }
            else
            {
                // A new display row needs the supplier's description, taken from the Supplier
                // table object held by the session.
                var supplierRow = Session.Database.Tables.Supplier.FindByID(fuelRow.idSupplier);

                var displayFuelRow = new FuelDisplayRow(
                    supplierRow.Description,
                    fuelRow.IDFuel,
                    fuelRow.IDAuto,
                    fuelRow.IdDriver,
                    fuelRow.IDSupplier,
                    fuelRow.Date,
                    fuelRow.Price,
                    fuelRow.KM,
                    fuelRow.Liters,
                    fuelRow.Amount);

                DisplayRows.Add(displayFuelRow);
            }
        }

        /// <summary>
        /// Replaces Rows with every Fuel record, newest key first. The Clear discards any rows
        /// marked New or dirty that were not yet saved.
        /// </summary>
        public void GetDataAll()
        {
            Rows.Clear();
            // The command is shared with every other method here, so leftover parameters from an
            // earlier call are removed before the new text is set.
            Command.Parameters.Clear();
            Command.CommandText = selectStatement;
            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Direct casts require each stored value to have exactly the expected type. A
                    // NULL or differently typed value throws InvalidCastException and stops the
                    // load, leaving the rows read so far in Rows.
                    Rows.Add(new FuelRow(
                        (Int64)reader.GetValue(0),
                        (Int64)reader.GetValue(1),
                        (Int64)reader.GetValue(2),
                        (Int64)reader.GetValue(3),
                        (DateTime)reader.GetValue(4),
                        (Decimal)reader.GetValue(5),
                        (Int64)reader.GetValue(6),
                        (Decimal)reader.GetValue(7),
                        (Decimal)reader.GetValue(8)));
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Appends the record with the given key to Rows without clearing the list. An unknown key
        /// adds nothing. Calling it for a key already in Rows adds a second copy; FindOrGetById
        /// avoids that by searching Rows first.
        /// </summary>
        public void GetDataById(long idFuel)
        {
            Command.Parameters.Clear();
            Command.CommandText = selectByIdStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDFuel", idFuel));
            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Rows.Add(new FuelRow(
                        (Int64)reader.GetValue(0),
                        (Int64)reader.GetValue(1),
                        (Int64)reader.GetValue(2),
                        (Int64)reader.GetValue(3),
                        (DateTime)reader.GetValue(4),
                        (Decimal)reader.GetValue(5),
                        (Int64)reader.GetValue(6),
                        (Decimal)reader.GetValue(7),
                        (Decimal)reader.GetValue(8)));
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Clears DisplayRows and refills it with the records of one vehicle and driver whose Date
        /// falls within the inclusive range. Rows is not touched.
        /// </summary>
        public void GetDataByRange(long idAuto, long idDriver, DateTime startingWith, DateTime endingWith)
        {
            DisplayRows.Clear();
            try
            {
                Command.Parameters.Clear();
                Command.CommandText = selectGetDataByIDAutoAndRangeStatement;
                Command.Parameters.AddRange(new SQLiteParameter[]{
                    new SQLiteParameter("@IDAuto", idAuto),
                    new SQLiteParameter("@IDDriver", idDriver),
                    new SQLiteParameter("@StartingWith", startingWith),
                    new SQLiteParameter("@EndingWith", endingWith)});
                Command.Prepare();
                using (SQLiteDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Positions are shifted by one compared with GetDataAll, because column 0
                        // holds the supplier description.
                        DisplayRows.Add(new FuelDisplayRow(
                            (string)reader.GetValue(0),
                            (Int64)reader.GetValue(1),
                            (Int64)reader.GetValue(2),
                            (Int64)reader.GetValue(3),
                            (Int64)reader.GetValue(4),
                            (DateTime)reader.GetValue(5),
                            (Decimal)reader.GetValue(6),
                            (Int64)reader.GetValue(7),
                            (Decimal)reader.GetValue(8),
                            (Decimal)reader.GetValue(9)));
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
        /// Returns the number of Fuel records in the database, not the size of Rows.
        /// </summary>
        public int RowCount()
        {
            int result = 0;
            Command.Parameters.Clear();
            Command.CommandText = selectCount;
            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // COUNT(*) arrives as a 64-bit integer, and Convert.ToInt32 throws
                    // OverflowException above int.MaxValue.
                    result = Convert.ToInt32(reader.GetValue(0));
                }
                reader.Close();
            }

            return result;
        }

        /// <summary>
        /// Fills Statistic with a single summary of amount, liters and price over the inclusive
        /// date range for one vehicle and driver.
        /// </summary>
        public void GetStatisticTotal(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            Statistic = new List<StatisticInfo>();
            StatisticInfo info = new StatisticInfo();
            Command.Parameters.Clear();
            // Only RoundBy is formatted into the SQL text; the ids and dates go in as parameters.
            Command.CommandText = String.Format(statTotal, Session.RoundBy);
            Command.Parameters.AddRange(new SQLiteParameter[]{
                    new SQLiteParameter("@IDAuto", idAuto),
                    new SQLiteParameter("@IDDriver", idDriver),
                    new SQLiteParameter("@StartDate", startDate),
                    new SQLiteParameter("@EndDate", endDate)});
            Command.Prepare();

            try
            {
                using (SQLiteDataReader reader = Command.ExecuteReader())
                {
                    // The aggregate yields exactly one row, so this loop runs once, and info is
                    // added to Statistic after the reader finishes.
                    while (reader.Read())
                    {
                        // COUNT(*) comes back as Int64, so the direct cast works. The other
                        // columns go through Convert because ROUND returns a floating value.
                        info.Records = (Int64)reader.GetValue(0);
                        info.TotalAmount = Convert.ToDouble(reader.GetValue(1));
                        info.MaxAmount = Convert.ToDouble(reader.GetValue(2));
                        info.MinAmount = Convert.ToDouble(reader.GetValue(3));
                        info.AvgAmount = Convert.ToDouble(reader.GetValue(4));
                        info.TotalLiter = Convert.ToDouble(reader.GetValue(5));
                        info.MaxLiter = Convert.ToDouble(reader.GetValue(6));
                        info.MinLiter = Convert.ToDouble(reader.GetValue(7));
                        info.AvgLiter = Convert.ToDouble(reader.GetValue(8));
                        info.MinPrice = Convert.ToDouble(reader.GetValue(9));
                        info.MaxPrice = Convert.ToDouble(reader.GetValue(10));
                        info.AvgPrice = Convert.ToDouble(reader.GetValue(11));
                    }
                    reader.Close();
                }
                Statistic.Add(info);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills Statistic with one entry per month that has records in the range, carrying Month
        /// and Year plus the amount and price figures. Liter fields are not set here.
        /// </summary>
        public void GetStatisticMonth(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            Statistic = new List<StatisticInfo>();
            Command.Parameters.Clear();
            Command.CommandText = String.Format(statMonth, Session.RoundBy);
            Command.Parameters.AddRange(new SQLiteParameter[]{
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
                        StatisticInfo info = new StatisticInfo();
                        // strftime gives text, so Convert parses it; for example, '07' becomes 7.
                        info.Month = Convert.ToInt32(reader.GetValue(0));
                        info.Year = Convert.ToInt32(reader.GetValue(1));
                        info.Records = Convert.ToInt64(reader.GetValue(2));
                        info.TotalAmount = Convert.ToDouble(reader.GetValue(3));
                        info.AvgAmount = Convert.ToDouble(reader.GetValue(4));
                        info.MinAmount = Convert.ToDouble(reader.GetValue(5));
                        info.MaxAmount = Convert.ToDouble(reader.GetValue(6));
                        info.MinPrice = Convert.ToDouble(reader.GetValue(7));
                        info.MaxPrice = Convert.ToDouble(reader.GetValue(8));
                        info.AvgPrice = Convert.ToDouble(reader.GetValue(9));
                        Statistic.Add(info);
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
        /// Works like GetStatisticMonth but groups by week, month and year, so Week is set as well.
        /// </summary>
        public void GetStatisticWeek(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            Statistic = new List<StatisticInfo>();
            Command.Parameters.Clear();
            Command.CommandText = String.Format(statWeek, Session.RoundBy);
            Command.Parameters.AddRange(new SQLiteParameter[]{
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
                        StatisticInfo info = new StatisticInfo();
                        // Week '00' covers the days before the year's first Monday and converts to
                        // 0.
                        info.Week = Convert.ToInt32(reader.GetValue(0));
                        info.Month = Convert.ToInt32(reader.GetValue(1));
                        info.Year = Convert.ToInt32(reader.GetValue(2));
                        info.Records = Convert.ToInt64(reader.GetValue(3));
                        info.TotalAmount = Convert.ToDouble(reader.GetValue(4));
                        info.AvgAmount = Convert.ToDouble(reader.GetValue(5));
                        info.MinAmount = Convert.ToDouble(reader.GetValue(6));
                        info.MaxAmount = Convert.ToDouble(reader.GetValue(7));
                        info.MinPrice = Convert.ToDouble(reader.GetValue(8));
                        info.MaxPrice = Convert.ToDouble(reader.GetValue(9));
                        info.AvgPrice = Convert.ToDouble(reader.GetValue(10));
                        Statistic.Add(info);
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
        /// Fills StatisticTopSupplier with one entry per supplier description in the range, highest
        /// total first.
        /// </summary>
        public void GetStatisticTopSupplier(long idAuto, long idDriver, DateTime startDate, DateTime endDate)
        {
            StatisticTopSupplier = new List<StatisticTopSupplier>();
            Command.Parameters.Clear();
            Command.CommandText = String.Format(statTopSupplier, Session.RoundBy);
            Command.Parameters.AddRange(new SQLiteParameter[]{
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
                        StatisticTopSupplier info = new StatisticTopSupplier();
                        // A NULL description from the LEFT JOIN arrives as DBNull, whose ToString
                        // is the empty string.
                        info.Supplier = reader.GetValue(0).ToString();
                        // Values are converted to decimal here, unlike the StatisticInfo figures,
                        // which are double.
                        info.Total = Convert.ToDecimal(reader.GetValue(1));
                        info.Min = Convert.ToDecimal(reader.GetValue(2));
                        info.Max = Convert.ToDecimal(reader.GetValue(3));
                        info.Avg = Convert.ToDecimal(reader.GetValue(4));
                        StatisticTopSupplier.Add(info);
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
        /// Gathers estimation inputs for one vehicle and driver over all their records, with no
        /// date range. It runs three queries that reuse the command one after another.
        /// </summary>
        public void GetEstimations(long idAuto, long idDriver)
        {
            // Because Estimation starts as a new EstimationFuel, any field no query fills keeps
            // the value a fresh object has.
            Estimation = new EstimationFuel();
            StatisticTopSupplier = new List<StatisticTopSupplier>();
            Command.Parameters.Clear();
            Command.CommandText = String.Format(statEstimation, Session.RoundBy);
            Command.Parameters.AddRange(new SQLiteParameter[]{
                    new SQLiteParameter("@IDAuto", idAuto),
                    new SQLiteParameter("@IDDriver", idDriver)});
            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // One line per supplier, built from every fill except the most recent.
                    EstimationLineFuel info = new EstimationLineFuel();
                    info.Supplier = reader.GetValue(0).ToString();
                    info.TotalAmount = Convert.ToDecimal(reader.GetValue(1));
                    info.MinAmount = Convert.ToDecimal(reader.GetValue(2));
                    info.MaxAmount = Convert.ToDecimal(reader.GetValue(3));
                    info.AvgAmount = Convert.ToDecimal(reader.GetValue(4));
                    info.AvgPrice = Convert.ToDecimal(reader.GetValue(5));
                    info.MaxPrice = Convert.ToDecimal(reader.GetValue(6));
                    info.MinPrice = Convert.ToDecimal(reader.GetValue(7));
                    info.Records = Convert.ToInt32(reader.GetValue(8));
                    Estimation.Lines.Add(info);
                }
                reader.Close();
            }

            // Second query: the second most recent fill, whose values go into the Last fields.
            // With fewer than two fills the loop does not run.
            Command.Parameters.Clear();
            Command.CommandText = String.Format(statEstimationPrevious, Session.RoundBy);
            Command.Parameters.AddRange(new SQLiteParameter[]{
                    new SQLiteParameter("@IDAuto", idAuto),
                    new SQLiteParameter("@IDDriver", idDriver)});
            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Estimation.LastAmount = Convert.ToDecimal(reader.GetValue(0));
                    Estimation.LastPrice = Convert.ToDecimal(reader.GetValue(1));
                    // KM is stored as an integer and converted to decimal for EstimationFuel.
                    Estimation.LastKM = Convert.ToDecimal(reader.GetValue(2));
                }
                reader.Close();
            }

            // Third query: the most recent fill, whose values go into the Previous fields.
            Command.Parameters.Clear();
            Command.CommandText = String.Format(statEstimationLast, Session.RoundBy);
            Command.Parameters.AddRange(new SQLiteParameter[]{
                    new SQLiteParameter("@IDAuto", idAuto),
                    new SQLiteParameter("@IDDriver", idDriver)});
            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Estimation.PreviousAmount = Convert.ToDecimal(reader.GetValue(0));
                    Estimation.PreviousPrice = Convert.ToDecimal(reader.GetValue(1));
                    Estimation.PreviousKM = Convert.ToDecimal(reader.GetValue(2));
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Writes a new record, then reads its key back and marks the row as stored.
        /// </summary>
        public void Insert(FuelRow fuelRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", fuelRow.IDAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDDriver", fuelRow.IdDriver));
            Command.Parameters.Add(new SQLiteParameter("@IDSupplier", fuelRow.IDSupplier));
            Command.Parameters.Add(new SQLiteParameter("@Date", fuelRow.Date));
            Command.Parameters.Add(new SQLiteParameter("@Price", fuelRow.Price));
            Command.Parameters.Add(new SQLiteParameter("@KM", fuelRow.KM));
            Command.Parameters.Add(new SQLiteParameter("@Liter", fuelRow.Liters));
            Command.Parameters.Add(new SQLiteParameter("@Amount", fuelRow.Amount));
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
            // The largest key in the table is taken as this row's key. MAX would return NULL on an
            // empty table, but the insert above has just added a row.
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                reader.Read();
                // Setting IDFuel through its property also sets IsDirty, and nothing here clears
                // it.
                fuelRow.IDFuel = (Int64)reader.GetValue(0);
                reader.Close();
            }

            // From now on Save treats the row as stored and updates it only when IsDirty is true.
            fuelRow.RowState = RowItem.eRowState.Record;
        }

        /// <summary>
        /// Writes every column of a stored row back by key; IsDirty is not reset here.
        /// </summary>
        public void Update(FuelRow FuelRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", FuelRow.IDAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDDriver", FuelRow.IdDriver));
            Command.Parameters.Add(new SQLiteParameter("@IDSupplier", FuelRow.IDSupplier));
            Command.Parameters.Add(new SQLiteParameter("@Date", FuelRow.Date));
            Command.Parameters.Add(new SQLiteParameter("@Price", FuelRow.Price));
            Command.Parameters.Add(new SQLiteParameter("@KM", FuelRow.KM));
            Command.Parameters.Add(new SQLiteParameter("@Liter", FuelRow.Liters));
            Command.Parameters.Add(new SQLiteParameter("@Amount", FuelRow.Amount));
            Command.Parameters.Add(new SQLiteParameter("@IDFuel", FuelRow.IDFuel));
            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the record and removes the row from Rows at once. Save relies on that removal
        /// when it steps its loop index back.
        /// </summary>
        public void Delete(FuelRow FuelRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDFuel", FuelRow.IDFuel));
            Command.Prepare();
            Command.ExecuteNonQuery();
            Rows.Remove(FuelRow);
        }

        /// <summary>
        /// Inserts new rows, updates stored rows marked dirty, and deletes rows marked Deleted, all
        /// in one transaction. It commits only if the loop finishes; on an exception the transaction
        /// is disposed, which rolls it back.
        /// </summary>
        public void Save()
        {
            //Start a local transaction
            using SQLiteTransaction transaction = Connection.BeginTransaction();

            // Rows.Count is re-read on every pass because Delete shrinks the list.
            for (int i = 0; i < Rows.Count; i++)
            {
                FuelRow fuel = Rows[i];
                // Rows that are stored but not dirty fall through all three branches and cost no
                // statement.
                if (fuel.RowState == RowItem.eRowState.New)
                {
                    Insert(fuel);
                }
                else if (fuel.RowState == RowItem.eRowState.Record && fuel.IsDirty == true)
                {
                    Update(fuel);
                }
                else if (fuel.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(fuel);
                    // Delete removed the current element, so the next row has moved into index i,
                    // and stepping back makes the loop visit it. With rows [A deleted, B new], A
                    // is removed at i=0, i goes to -1 and then back to 0, and B is inserted.
                    i--;
                }
            }

            transaction.Commit();

            // Drops any row still marked Deleted from the list after the commit.
            Rows.RemoveAll(del => del.RowState.Equals(RowItem.eRowState.Deleted));
        }

        /// <summary>
        /// Searches only the in-memory Rows, not the database, and returns the first row with the
        /// key or null.
        /// </summary>
        public FuelRow FindByID(long idFuelRow)
        {
            var fuel = Rows.Where(Fuels => Fuels.IDFuel.Equals(idFuelRow));
            if (fuel.Count() > 0)
            {
                return fuel.First();
            }
            return null;
        }

        /// <summary>
        /// Same lookup over DisplayRows.
        /// </summary>
        public FuelDisplayRow FindDisplayByID(long idFuelDisplayRow)
        {
            var display = DisplayRows.Where(items => items.IDFuel.Equals(idFuelDisplayRow));
            if (display.Count() > 0)
            {
                return display.First();
            }
            return null;
        }

        /// <summary>
        /// Returns the row from Rows if present. Otherwise it loads the row from the database into
        /// Rows and searches again, returning null when the key exists in neither place.
        /// </summary>
        public FuelRow FindOrGetById(Int64 idFuelRow)
        {
            FuelRow row = FindByID(idFuelRow);
            if (row == null)
            {
                this.GetDataById(idFuelRow);

                row = FindByID(idFuelRow);
            }

            return row;
        }

        /// <summary>
        /// One Fuel record. Public fields hold the values, and the properties write the same fields
        /// and set IsDirty, so only changes made through properties make Save issue an Update.
        /// </summary>
        public class FuelRow : RowItem
        {
            public Int64 idFuel;
            public Int64 idAuto;
            public Int64 idDriver;
            public Int64 idSupplier;
            public DateTime date;
            public decimal price;
            public Int64 km;
            public decimal liters;
            public decimal amount;
            
            public FuelRow()
            { }

            /// <summary>
            /// Starts a row as New and dirty, the state Save inserts.
            /// </summary>
            public FuelRow(bool isDirty)
            {
                IsDirty = true;
                RowState = RowItem.eRowState.New;
            }

            /// <summary>
            /// Builds a row that is already stored in the database. It sets fields directly, so
            /// IsDirty is not touched.
            /// </summary>
            public FuelRow(Int64 idFuel, Int64 idAuto, Int64 idDriver, Int64 idSupplier, DateTime date, decimal price, Int64 km, decimal liters, decimal amount)
            {
                RowState = RowItem.eRowState.Record;
                this.idFuel = idFuel;
                this.idAuto = idAuto;
                this.idDriver = idDriver;
                this.idSupplier = idSupplier;
                this.date = date;
                this.price = price;
                this.km = km;
                this.liters = liters;
                this.amount = amount;
            }

            /// <summary>
            /// Every setter here and below marks the row dirty, even when the new value equals the
            /// old one.
            /// </summary>
            public Int64 IDFuel
            {
                get { return idFuel; }
                set
                {
                    idFuel = value;
                    IsDirty = true;
                }
            }

            public Int64 IDAuto
            {
                get { return idAuto; }
                set { 
                    idAuto = value;
                    IsDirty = true;
                }
            }

            public Int64 IdDriver
            {
                get { return idDriver; }
                set
                {
                    idDriver = value;
                    IsDirty = true;
                }
            }
            public Int64 IDSupplier
            {
                get { return idSupplier; }
                set { 
                    idSupplier = value;
                    IsDirty = true;
                }
            }

            public DateTime Date
            {
                get { return date; }
                set { 
                    date = value;
                    IsDirty = true;
                }
            }
            
            public decimal Price
            {
                get { return price; }
                set { 
                    price = value;
                    IsDirty = true;
                }
            }

            public Int64 KM
            {
                get { return km; }
                set { 
                    km = value;
                    IsDirty = true;
                }
            }

            public decimal Liters
            {
                get { return liters; }
                set { 
                    liters = value;
                    IsDirty = true;
                }
            }

            public decimal Amount
            {
                get { return amount; }
                set { 
                    amount = value;
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// A FuelRow plus the supplier's description, used for display lists. It shares the base
        /// fields, so RefrehFuelDisplayRow can copy values across.
        /// </summary>
        public class FuelDisplayRow : FuelRow
        { 
            string supplier;
            

            public FuelDisplayRow()
            { }

            public FuelDisplayRow(bool isDirty)
            {
                IsDirty = true;
                RowState = RowItem.eRowState.New;
            }

            /// <summary>
            /// Same as the FuelRow full constructor, with the supplier description first to match
            /// the column order of the range query.
            /// </summary>
            public FuelDisplayRow(string supplier, Int64 idFuel, Int64 idAuto, Int64 idDriver, Int64 idSupplier, DateTime date, decimal price, Int64 km, decimal liters, decimal amount)
            {
                RowState = RowItem.eRowState.Record;
                this.supplier = supplier;
                this.idFuel = idFuel;
                this.idAuto = idAuto;
                this.idDriver = idDriver;
                this.idSupplier = idSupplier;
                this.date = date;
                this.price = price;
                this.km = km;
                this.liters = liters;
                this.amount = amount;
            }

            /// <summary>
            /// Setting the description marks the row dirty, like the base properties.
            /// </summary>
            public string Supplier
            {
                get { return supplier; }
                set
                {
                    supplier = value;
                    IsDirty = true;
                }
            }
        }

    }
}
