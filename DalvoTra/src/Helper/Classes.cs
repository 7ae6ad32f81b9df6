/*
 * Keeps app-wide static state in Session, plus two table classes that load, edit and save Driver
 * and Supplier rows in SQLite. Session builds the database path and connection string on first
 * use, and creates and seeds the database file if it is missing. Each table class holds a Rows
 * list whose entries track a RowState and an IsDirty flag. GetDataAll fills the list from the
 * database, callers add, change or mark rows, and Save then inserts, updates or deletes them
 * within one transaction.
 */
#pragma warning disable 1591

namespace DalvoTra.Helper
{
	using System;
	using System.Globalization;
	using System.Data;
	using System.Data.SQLite;
	using System.IO;
	using System.Reflection;

    using DalvoTra.Tables;
    using DalvoTra.Setting;
    using DalvoTra.Protect;
    using System.Collections.Generic;

	public class Session
	{
		public static bool IsRuntime = false;
		public static string Licence = "Trial";

		public static string Language
        {
            get { return language; }
            set 
            { 
                language = value;
                // This goes through the Setting property rather than the field, so the settings
                // list is created if needed before setting.Save() on the next line uses the field.
                Setting.Write("Language", value);
                setting.Save();
            }
        }

        public enum eDateDisplay
        {
            DateShortFormat,
            DateTimeFormat
        }

		/// <summary>
		/// CreateDatabase calls CastMessage directly with a progress string as its source argument.
		/// </summary>
		public delegate void dvGeneralEvent(object source);

		public static dvGeneralEvent CastMessage;

		public static string AppExePath
		{
			// The plain folder of the executing assembly, taken from its CodeBase URI.
			get { return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath); }
		}

		public static string DatabaseFile
		{
			get
			{
				// The path is built and checked only while the field is empty. Once it is set,
				// later reads return it without checking the file again, and assigning a path
				// through the setter skips the creation step.
				if (string.IsNullOrEmpty(databaseFile))
				{
					databaseFile = string.Format(@"{0}\database.db", AppExePath);

					if (!File.Exists(databaseFile))
					{
						// The first read of DatabaseFile can therefore create and seed the whole
						// database as a side effect.
						CreateDatabase(databaseFile);
					}
				}

				return databaseFile;
			}
			set
			{
				databaseFile = value;
			}
		}

        public static string ConnectionString
        {
            get 
            { 
                if (string.IsNullOrEmpty(connectionString))
                {
                    // Reading DatabaseFile here can create the database on first use. For example,
                    // the folder App gives "data source=App\database.db;page
                    // size=4096;useutf16encoding=True". Setting ConnectionString to null or empty
                    // makes the next read rebuild it.
                    connectionString = string.Format(rootConnectionString, DatabaseFile);
                }

                return connectionString;
            }
            set { connectionString = value; }
        }

		public static Auto.AutoRow AutoRow;
		public static Operator.OperatorRow CurrentOperatorRow;
		public static Driver.DriverRow DriverRow;

		private static DalvoTra.Database database;

		/// <summary>
		/// Created on first read and kept for the rest of the process unless the setter replaces
		/// it.
		/// </summary>
		public static Database Database
		{
			get 
			{
				if (database == null)
				{
					database = new Database();
				}
				return database;
			}
			set { database = value; }
		}
		
		private static Setting.List setting;

		/// <summary>
		/// Created on first read. The Language setter relies on this to make sure the list exists
		/// before it saves.
		/// </summary>
		public static Setting.List Setting
		{
			get 
			{
				if (setting == null)
				{
					setting = new Setting.List();
				}
				return Session.setting;
			}
			set { Session.setting = value; }
		}

        public static int RoundBy = 2;
        
        private static Protect.List protect;

        /// <summary>
        /// Created on first read in the same way as Database and Setting.
        /// </summary>
        public static Protect.List Protect
        {
            get 
            {
                if (protect == null)
                {
                    protect = new Protect.List();
                }
                return protect;
            }
            set { Session.protect = value; }
        }



        private static string dateShortFormat;

        public static string DateShortFormat
        {
            get 
            {
                if (string.IsNullOrEmpty(dateShortFormat))
                {
                    // The culture's date separator is read once and cached. With "/" the result is
                    // "dd/MM/yy", and with "." it is "dd.MM.yy". A later change of culture is not
                    // picked up unless the property is reset to null or empty.
                    dateShortFormat = string.Format("dd{0}MM{0}yy", CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator);
                }
                return dateShortFormat;
            }
            set { dateShortFormat = value; }
        }

        private static string dateTimeFormat;

        public static string DateTimeFormat
        {
            get
            {
                if (string.IsNullOrEmpty(dateTimeFormat))
                {
                    // With "/" and ":" as separators this gives "dd/MM/yy HH:mm". It is cached the
                    // same way as DateShortFormat.
                    dateTimeFormat = string.Format("dd{0}MM{0}yy HH{1}mm", CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator);
                }
                return dateTimeFormat;
            }
            set { dateTimeFormat = value; }
        }

        #region private properties

        private static string language = "en-US";
        private static string databaseFile;
        private static string connectionString;
        /// <summary>
        /// {0} is replaced by the database file path, both in ConnectionString and in
        /// CreateDatabase.
        /// </summary>
        public static string rootConnectionString = "data source={0};page size=4096;useutf16encoding=True";

        #endregion //private properties


        /// <summary>
        /// Set only after every creation script has committed. If creation fails, it stays false.
        /// </summary>
        public static bool bDatabaseJustCreated = false;
        /// <summary>
        /// Creates the file, then runs the schema script and the five translation scripts under one
        /// transaction on a connection of its own. Progress is reported through CastMessage before
        /// each step.
        /// </summary>
        public static void CreateDatabase(string databaseFile)
        {
            CastMessage("Database not exist, creating now...");
            // The file is created at the path in the static field, which the DatabaseFile getter
            // has already set to the same path it passes in.
            SQLiteConnection.CreateFile(Session.databaseFile);

            string connectionString = string.Format(rootConnectionString, databaseFile);

            SQLiteTransaction sqLiteTransaction = null;
            using (var m_dbConnection = new SQLiteConnection(connectionString))
            {
                m_dbConnection.Open();
                sqLiteTransaction = m_dbConnection.BeginTransaction();

                try
                {
                    // The schema script runs first, so the tables exist before the translation
                    // scripts insert into them.
                    using (SQLiteCommand cmd = new SQLiteCommand(DalvoTra.Properties.Resources.CreateScript, m_dbConnection, sqLiteTransaction)) cmd.ExecuteNonQuery();

                    #region v3.0
                    CastMessage("Create english translation...");
                    using (SQLiteCommand cmd = new SQLiteCommand(DalvoTra.Properties.Resources.English, m_dbConnection, sqLiteTransaction)) cmd.ExecuteNonQuery();
                    CastMessage("Create romanian translation...");
                    using (SQLiteCommand cmd = new SQLiteCommand(DalvoTra.Properties.Resources.Romanian, m_dbConnection, sqLiteTransaction)) cmd.ExecuteNonQuery();
                    CastMessage("Create french translation...");
                    using (SQLiteCommand cmd = new SQLiteCommand(DalvoTra.Properties.Resources.French, m_dbConnection, sqLiteTransaction)) cmd.ExecuteNonQuery();
                    CastMessage("Create italian translation...");
                    using (SQLiteCommand cmd = new SQLiteCommand(DalvoTra.Properties.Resources.Italian, m_dbConnection, sqLiteTransaction)) cmd.ExecuteNonQuery();
                    CastMessage("Create german translation...");
                    using (SQLiteCommand cmd = new SQLiteCommand(DalvoTra.Properties.Resources.Deutsch, m_dbConnection, sqLiteTransaction)) cmd.ExecuteNonQuery();
                    #endregion //v3.0

                    // Only this commit makes the schema and the translations visible together. A
                    // partial database is never committed.
                    sqLiteTransaction.Commit();
                    bDatabaseJustCreated = true;
                }
                catch (Exception)
                {
                    // A failing script undoes everything run so far, and the exception is rethrown
                    // to the caller. The empty file created above is left on disk.
                    sqLiteTransaction.Rollback();
                    throw;
                }

                m_dbConnection.Close();
            }
        }
	}
}
/*************************************************************************************/
namespace DalvoTra.Tables
{
	using System;
    using System.Collections.Generic;
	using System.Linq;
	using System.Data.SQLite;

	#region Driver
	/// <summary>
	/// Works on the Command and Connection it inherits. Each method clears the parameters and
	/// replaces the command text before use, so the calls below can share one command in any order.
	/// </summary>
	public class Driver : TableItem
	{
		public List<DriverRow> Rows;

		string insertStatement = @"INSERT INTO Driver (FirstName, LastName) VALUES (@FirstName, @LastName);";
		string updateStatement = @"UPDATE Driver SET FirstName = @FirstName, LastName = @LastName WHERE IDDriver = @IDDriver";
		/// <summary>
		/// Child rows are removed before their parents. The consumable and spare-part deletes find
		/// their services through the Service table, so they must run before the Service rows are
		/// removed, or those subqueries would match nothing.
		/// </summary>
		string deleteStatement = @"DELETE FROM Fine WHERE IDDriver = @IDDriver;DELETE FROM ServiceConsumable WHERE IDService IN (SELECT IDService FROM Service WHERE IDDriver = @IDDriver);DELETE FROM ServiceSparePart WHERE IDService IN (SELECT IDService FROM Service WHERE IDDriver = @IDDriver);DELETE FROM Service WHERE IDDriver = @IDDriver;DELETE FROM Fuel WHERE IDDriver = @IDDriver;DELETE FROM Driver WHERE IDDriver = @IDDriver";
		/// <summary>
		/// Insert reads the highest IDDriver right after the INSERT and takes it as the new row's
		/// key.
		/// </summary>
		string newInsertedIDStatement = @"SELECT MAX(IDDriver) IDDriver FROM Driver";
        string selectStatement = @"SELECT * FROM Driver ORDER BY FirstName, LastName";

        public Driver(SQLiteConnection connection) : base() 
        { 
            Connection = connection;
            Rows = new List<DriverRow>();
        }

        #region DriverRow
        public class DriverRow : RowItem
        {
            long idDriver;
			string firstName;
			string lastName;

			public DriverRow() { }

            /// <summary>
            /// Marks the row New and dirty so Save inserts it.
            /// </summary>
            public DriverRow(bool isDirty)
            {
                IsDirty = true; //all default values set to Dirty = true
                RowState = eRowState.New;
            }

            /// <summary>
            /// Sets the backing fields rather than the properties, so loading a row through this
            /// constructor does not set IsDirty itself.
            /// </summary>
            public DriverRow(long idDriver, string firstName, string lastName)
            {
				RowState = eRowState.Record;

                this.idDriver = idDriver;
				this.firstName = firstName;
				this.lastName = lastName;
            }

            public long IDDriver
            {
                get { return idDriver; }
                set { idDriver = value; IsDirty = true; }
            }
			public string FirstName
			{
				get { return firstName; }
				set { firstName = value; IsDirty = true; }
			}
			public string LastName
			{
				get { return lastName; }
				set { lastName = value; IsDirty = true; }
			}		
        }
        #endregion //DriverRow

        /// <summary>
        /// The row is added to Rows at once. It reaches the database only when Save runs.
        /// </summary>
        public DriverRow NewDriverRow()
        {
            DriverRow driverRow = new DriverRow(true);
            Rows.Add(driverRow);
            return driverRow;
        }

        #region DB actions
        /// <summary>
        /// Replaces the whole list with the current table contents, sorted by first name and then
        /// last name.
        /// </summary>
        public void GetDataAll()
        {
            Rows.Clear();
            Command.Parameters.Clear();
            Command.CommandText = selectStatement;
            Command.Prepare();

            using (SQLiteDataReader dataReader = Command.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    // The row is read by column position, IDDriver, FirstName and then LastName. A
                    // NULL in either name column makes the string cast throw.
                    Rows.Add(new DriverRow((long)dataReader.GetValue(0), (string)dataReader.GetValue(1), (string)dataReader.GetValue(2)));
                }
                dataReader.Close();
            }
        }

		/// <summary>
		/// Builds a new list on every read. Each label is "FirstName LastName" with IDDriver as the
		/// value, so "X" and "Y" give "X Y".
		/// </summary>
		public List<ComboItem> AsComboItems { 
			get 
			{
				List<ComboItem> comboItems = new List<ComboItem>();
				for (int i = 0; i < Rows.Count; i++)
				{
					comboItems.Add(new ComboItem(string.Format("{0} {1}", Rows[i].FirstName, Rows[i].LastName), Rows[i].IDDriver));
				}
				return comboItems;
			} 
		}

        public void Insert(DriverRow driverRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
			Command.Parameters.Add(new SQLiteParameter("@FirstName", driverRow.FirstName));
			Command.Parameters.Add(new SQLiteParameter("@LastName", driverRow.LastName));
			Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            // The second query reuses the same command, so its parameters are cleared first.
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();

            using (SQLiteDataReader dataReader = Command.ExecuteReader())
            {
                dataReader.Read();
                // Setting the key through the property also sets IsDirty on the row.
                driverRow.IDDriver = (long)dataReader.GetValue(0);
                dataReader.Close();
            }

            driverRow.RowState = RowItem.eRowState.Record;
        }

        /// <summary>
        /// Writes both names back to the row whose IDDriver matches. A row with no match in the
        /// table changes nothing.
        /// </summary>
        public void Update(DriverRow driverRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
			Command.Parameters.Add(new SQLiteParameter("@FirstName", driverRow.FirstName));
			Command.Parameters.Add(new SQLiteParameter("@LastName", driverRow.LastName));
            Command.Parameters.Add(new SQLiteParameter("@IDDriver", driverRow.IDDriver));
            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the cascading delete for this driver, then drops the row from Rows. If the SQL
        /// throws, the row stays in the list.
        /// </summary>
        public void Delete(DriverRow driverRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDDriver", driverRow.IDDriver));
            Command.Prepare();
            Command.ExecuteNonQuery();
            Rows.Remove(driverRow);
        }


        /// <summary>
        /// Walks Rows once. New rows are inserted, recorded rows that are dirty are updated, and
        /// rows marked Deleted are removed. Recorded rows that are not dirty are left alone.
        /// </summary>
        public void Save()
        {
            // Every insert, update and delete in the loop runs under this one transaction. It is
            // committed only if none of them throws; otherwise disposing it rolls it back.
            using SQLiteTransaction sqlTransaction = Connection.BeginTransaction();

            for (int i = 0; i < Rows.Count; i++)
            {
                DriverRow driver = Rows[i];

                if (driver.RowState == RowItem.eRowState.New)
                {
                    Insert(driver);
                }
                else if (driver.RowState == RowItem.eRowState.Record && driver.IsDirty)
                {
                    Update(driver);
                }
                else if (driver.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(driver);
                    // Delete has just removed this row, so the next row has moved into index i.
                    // Stepping back keeps it from being skipped. For [A, B deleted, C], the delete
                    // at i = 1 leaves [A, C], and the loop resumes at 1 with C.
                    i--;
                }
            }
            sqlTransaction.Commit();

            // Clears out any row still marked Deleted after the commit.
            Rows.RemoveAll((del) => del.RowState.Equals(RowItem.eRowState.Deleted));
        }
        #endregion //DB actions

        /// <summary>
        /// Returns the first row in list order whose IDDriver matches, or null if none does. It
        /// searches only what GetDataAll or NewDriverRow has put in Rows.
        /// </summary>
        public DriverRow FindByID(long idDriverRow)
        {
            var driver = (from drivers in Rows where drivers.IDDriver.Equals(idDriverRow) select drivers);
            return (driver.Count() > 0) ? driver.First() : null;
        }
	}	
	#endregion //Driver

	#region Supplier
	/// <summary>
	/// Follows the same load, mark and Save pattern as Driver, with the supplier type stored as a
	/// number.
	/// </summary>
	public class Supplier : TableItem
	{
		public List<SupplierRow> Rows;

		string insertStatement = @"INSERT INTO Supplier (TypeSupplier, Description) VALUES (@TypeSupplier, @Description);";
		string updateStatement = @"UPDATE Supplier SET TypeSupplier = @TypeSupplier, Description = @Description WHERE IDSupplier = @IDSupplier";
		/// <summary>
		/// Consumables and spare parts are found through Service rows linked to this supplier, then
		/// those Service rows go. Fuel rows are removed before the supplier row.
		/// </summary>
		string deleteStatement = @"DELETE FROM ServiceConsumable WHERE IDService IN (SELECT IDService FROM Service WHERE IDSupplier = @IDSupplier);DELETE FROM ServiceSparePart WHERE IDService IN (SELECT IDService FROM Service WHERE IDSupplier = @IDSupplier);DELETE FROM Service WHERE IDSupplier = @IDSupplier;DELETE FROM Fuel WHERE IDSupplier = @IDSupplier;DELETE FROM Supplier WHERE IDSupplier = @IDSupplier";
		/// <summary>
		/// This relies on the newest supplier having the highest IDSupplier when it is read right
		/// after the insert.
		/// </summary>
		string newInsertedIDStatement = @"SELECT MAX(IDSupplier) IDSupplier FROM Supplier";
        string selectStatement = @"SELECT * FROM Supplier ORDER BY Description";

        public Supplier(SQLiteConnection connection) : base() 
        { 
            Connection = connection;
            Rows = new List<SupplierRow>();
        }

        #region SupplierRow
        public class SupplierRow : RowItem
        {
			/// <summary>
			/// Stored in the database as the enum's number, so Fuel is 0 and Service is 1.
			/// </summary>
			public enum eTypeSupplier
			{
				Fuel,
				Service
			}

            long idSupplier;
            eTypeSupplier typeSupplier;
            string description;

            public SupplierRow() { }

            public SupplierRow(bool isDirty)
            {
                IsDirty = true; //all default values set to Dirty = true
                RowState = eRowState.New;
            }

            public SupplierRow(long idSupplier, eTypeSupplier typeSupplier, string description)
            {
                RowState = eRowState.Record;

                this.idSupplier = idSupplier;
                this.typeSupplier = typeSupplier;
                this.description = description;
            }

            public long IDSupplier
            {
                get { return idSupplier; }
                set { idSupplier = value; IsDirty = true; }
            }
            public eTypeSupplier TypeSupplier
            {
                get { return typeSupplier; }
                set { typeSupplier = value; IsDirty = true; }
            }
            public string Description
            {
                get { return description; }
                set { description = value; IsDirty = true; }
            }
		
        }

        #endregion //SupplierRow

        public SupplierRow NewSupplierRow()
        {
            SupplierRow supplierRow = new SupplierRow(true);
            Rows.Add(supplierRow);
            return supplierRow;
        }

        #region DB actions
        public void GetDataAll()
        {
            Rows.Clear();
            Command.Parameters.Clear();
            Command.CommandText = selectStatement;
            Command.Prepare();

            using (SQLiteDataReader dataReader = Command.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    // The stored number is read back as text and parsed without regard to case.
                    // For example, "1" parses to Service. A value that names no member makes
                    // Enum.Parse throw.
                    Rows.Add(new SupplierRow((long)dataReader.GetValue(0), (SupplierRow.eTypeSupplier)Enum.Parse(typeof(SupplierRow.eTypeSupplier), dataReader.GetValue(1).ToString(), true), (string)dataReader.GetValue(2)));
                }
                dataReader.Close();
            }
        }

		/// <summary>
		/// Keeps only suppliers of the given type, in the Description order of the last load, with
		/// IDSupplier as each item's value.
		/// </summary>
		public List<ComboItem> AsComboItems(SupplierRow.eTypeSupplier typeSupplier)
		{ 
			List<ComboItem> comboItems = new List<ComboItem>();
			for (int i = 0; i < Rows.Count; i++)
			{
				if (Rows[i].TypeSupplier == typeSupplier) { comboItems.Add(new ComboItem(Rows[i].Description, Rows[i].IDSupplier)); }
			}
			return comboItems;
		}

        public void Insert(SupplierRow supplierRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            // The enum is written as a long, which is the form GetDataAll parses back.
            Command.Parameters.Add(new SQLiteParameter("@TypeSupplier", (long)supplierRow.TypeSupplier));
            Command.Parameters.Add(new SQLiteParameter("@Description", supplierRow.Description));
            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();

            using (SQLiteDataReader dataReader = Command.ExecuteReader())
            {
                dataReader.Read();
                // The key is taken from the MAX query, and setting it also marks the row dirty.
                supplierRow.IDSupplier = (long)dataReader.GetValue(0);
                dataReader.Close();
            }

            supplierRow.RowState = RowItem.eRowState.Record;
        }

        public void Update(SupplierRow SupplierRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@TypeSupplier", (long)SupplierRow.TypeSupplier));
            Command.Parameters.Add(new SQLiteParameter("@Description", SupplierRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@IDSupplier", SupplierRow.IDSupplier));
            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        public void Delete(SupplierRow SupplierRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDSupplier", SupplierRow.IDSupplier));
            Command.Prepare();
            Command.ExecuteNonQuery();
            Rows.Remove(SupplierRow);
        }


        public void Save()
        {
            // Every change in the loop shares this one transaction, which is committed only after
            // all of them succeed and otherwise rolled back as it is disposed.
            using SQLiteTransaction sqlTransaction = Connection.BeginTransaction();

            for (int i = 0; i < Rows.Count; i++)
            {
                SupplierRow supplierRow = Rows[i];

                if (supplierRow.RowState == RowItem.eRowState.New)
                {
                    Insert(supplierRow);
                }
                else if (supplierRow.RowState == RowItem.eRowState.Record && supplierRow.IsDirty)
                {
                    Update(supplierRow);
                }
                else if (supplierRow.RowState == RowItem.eRowState.Deleted)
                {
                    // Delete removes the row from Rows itself, which the step back on the next
                    // line accounts for.
                    Delete(supplierRow);
                    i--;
                }
            }
            sqlTransaction.Commit();

            // Any row still marked Deleted is dropped from the list once the commit has succeeded.
            Rows.RemoveAll((del) => del.RowState.Equals(RowItem.eRowState.Deleted));
        }
        #endregion //DB actions

        /// <summary>
        /// Returns the first matching row in list order, or null when no row has that IDSupplier.
        /// </summary>
        public SupplierRow FindByID(long idSupplierRow)
        {
            var Supplier = (from Suppliers in Rows where Suppliers.IDSupplier.Equals(idSupplierRow) select Suppliers);
            return (Supplier.Count() > 0) ? Supplier.First() : null;
        }
	}	
	#endregion //Supplier
}
#pragma warning restore 1591
