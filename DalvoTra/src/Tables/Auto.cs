/*
 * Keeps an in-memory list of vehicle rows mirrored to the SQLite Auto table through the Command
 * and Connection inherited from TableItem. Each row tracks its state: NewAutoRow adds a row in the
 * New state, property setters mark a row dirty, and a row set to Deleted is removed. Save walks
 * the list inside one transaction and inserts, updates or deletes each row according to its state.
 * GetDataAll replaces the list with the table's contents, while FindByID and AsComboItems only
 * read the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;

namespace DalvoTra.Tables
{
    public class Auto : TableItem
    {
        public List<AutoRow> Rows;

        /// <summary>
        /// Parameters are added by name in Insert and Update, so their names must match these
        /// placeholders.
        /// </summary>
        private string insertStatement = "INSERT INTO Auto (Description, KM, LastRefresh) VALUES (@Description, @KM, @LastRefresh);";
        private string updateStatement = "UPDATE Auto SET Description = @Description, KM = @KM, LastRefresh = @LastRefresh WHERE IDAuto = @IDAuto";
        /// <summary>
        /// Children go before the vehicle: fines, the lines of its services, its services, its
        /// fuel, its general expenses, and the vehicle last.
        /// </summary>
        private string deleteStatement = "DELETE FROM Fine WHERE IDAuto = @IDAuto;DELETE FROM ServiceConsumable WHERE IDService IN (SELECT IDService FROM Service WHERE IDAuto = @IDAuto);DELETE FROM ServiceSparePart WHERE IDService IN (SELECT IDService FROM Service WHERE IDAuto = @IDAuto);DELETE FROM Service WHERE IDAuto = @IDAuto;DELETE FROM Fuel WHERE IDAuto = @IDAuto;DELETE FROM AutoGeneralExpense WHERE IDAuto = @IDAuto;DELETE FROM Auto WHERE IDAuto = @IDAuto";
        /// <summary>
        /// Takes the highest key as the new row's key, so no other insert may run between this and
        /// the insert.
        /// </summary>
        private string newInsertedIDStatement = "SELECT MAX(IDAuto) IDAuto FROM Auto";
        /// <summary>
        /// SELECT * relies on the table's column order being key, description, KM, last refresh,
        /// because GetDataAll reads by position.
        /// </summary>
        private string selectStatement = "SELECT * FROM Auto ORDER BY Description";

        public Auto(SQLiteConnection connection)
        {
            this.Connection = connection;
            // The list starts empty, and nothing is read until GetDataAll runs.
            this.Rows = new List<AutoRow>();
        }

        public AutoRow NewAutoRow()
        {
            // The row is added to Rows at once, so the next Save inserts it even if the caller
            // abandons it.
            AutoRow autoRow = new AutoRow(true);
            Rows.Add(autoRow);
            return autoRow;
        }

        /// <summary>
        /// Reloads every vehicle, sorted by description, and drops unsaved changes in the list.
        /// </summary>
        public void GetDataAll()
        {
            Rows.Clear();
            // The command is shared with Insert, Update and Delete, so parameters left over from
            // those calls are cleared first.
            Command.Parameters.Clear();
            Command.CommandText = selectStatement;
            Command.Prepare();

            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                // The casts require a non-NULL value in every column and an integer KM; otherwise
                // the cast throws and the reload stops partway.
                while (R.Read())
                {
                    // Reads by position: key, description, KM, last refresh.
                    Rows.Add(new AutoRow((long)R.GetValue(0), (string)R.GetValue(1), (long)R.GetValue(2), (DateTime)R.GetValue(3)));
                }
                R.Close();
            }
        }

        /// <summary>
        /// Builds a new list on each read, in the same order as Rows, pairing each description with
        /// its key.
        /// </summary>
        public List<ComboItem> AsComboItems
        {
            get
            {
                var comboItems = new List<ComboItem>();
                for (int i = 0; i < Rows.Count; i++)
                {
                    comboItems.Add(new ComboItem(Rows[i].Description, Rows[i].IDAuto));
                }
                return comboItems;
            }
        }

        public void Insert(AutoRow autoRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@Description", autoRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@KM", autoRow.KM));
            Command.Parameters.Add(new SQLiteParameter("@LastRefresh", autoRow.LastRefresh));
            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();
            // The insert and this query run on the same command one after the other, which the
            // MAX-based key relies on.
            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                R.Read();
                // Assigned through the setter, which also sets IsDirty.
                autoRow.IDAuto = (long)R.GetValue(0);
                R.Close();
            }
            // Moving the row to Record makes a later Save treat it as an existing row.
            autoRow.RowState = RowItem.eRowState.Record;
        }

        public void Update(AutoRow autoRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@Description", autoRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@KM", autoRow.KM));
            Command.Parameters.Add(new SQLiteParameter("@LastRefresh", autoRow.LastRefresh));
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", autoRow.IDAuto));
            Command.Prepare();
            // Update leaves IsDirty as it is.
            Command.ExecuteNonQuery();
        }

        public void Delete(AutoRow autoRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", autoRow.IDAuto));
            Command.Prepare();
            Command.ExecuteNonQuery();
            // Removing the row from Rows here is why Save steps its index back after a delete.
            Rows.Remove(autoRow);
        }

        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();
            for (int i = 0; i < Rows.Count; i++)
            {
                AutoRow autoRow = Rows[i];
                // With Rows [A Deleted, B New], i=0 deletes A, so Rows becomes [B], i-- gives -1,
                // the loop raises it to 0, and B is then inserted.
                if (autoRow.RowState == RowItem.eRowState.New)
                    Insert(autoRow);
                else if (autoRow.RowState == RowItem.eRowState.Record && autoRow.IsDirty)
                    Update(autoRow);
                else if (autoRow.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(autoRow);
                    // Delete removed the row from Rows. Stepping back keeps the row that moved
                    // into this index from being skipped.
                    i--;
                }
            }
            transaction.Commit();
            Rows.RemoveAll(del => del.RowState == RowItem.eRowState.Deleted);
        }

        public AutoRow FindByID(long idAutoRow)
        {
            // The first row with the matching key wins, and null is returned when no row matches.
            var Auto = Rows.Where(autos => autos.IDAuto.Equals(idAutoRow));
            if (Auto.Count() > 0)
            {
                return Auto.First();
            }
            return null;
        }

        public class AutoRow : RowItem
        {
            private long idAuto;
            private string description;
            private long km;
            private DateTime lastRefresh;

            /// <summary>
            /// Leaves RowState and IsDirty at their defaults.
            /// </summary>
            public AutoRow()
            { }
            /// <summary>
            /// The argument is not used. A new row always starts dirty and in the New state.
            /// </summary>
            public AutoRow(bool isDirty)
            {
                this.IsDirty = true;
                this.RowState = eRowState.New;
            }

            /// <summary>
            /// Sets the fields directly rather than through the setters, so a freshly loaded row is
            /// not marked dirty by them.
            /// </summary>
            public AutoRow(long idAuto, string description, long km, DateTime lastRefresh)
            {
                this.RowState = eRowState.Record;
                this.idAuto = idAuto;
                this.description = description;
                this.km = km;
                this.lastRefresh = lastRefresh;
            }

            public long IDAuto
            {
                get { return this.idAuto; }
                // Every setter marks the row dirty even when the value is unchanged, so assigning
                // the same value still makes Save run Update.
                set { this.idAuto = value; this.IsDirty = true; }
            }

            public string Description
            {
                get { return this.description; }
                set { this.description = value; this.IsDirty = true; }
            }

            public long KM
            {
                get { return this.km; }
                set { this.km = value; this.IsDirty = true; }
            }

            public DateTime LastRefresh
            {
                get { return this.lastRefresh; }
                set { this.lastRefresh = value; this.IsDirty = true; }
            }
        }
    }
}
