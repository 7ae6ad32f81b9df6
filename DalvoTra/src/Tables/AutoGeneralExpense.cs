/*
 * Keeps an in-memory list of AutoGeneralExpense rows and writes their changes back to the SQLite
 * table of the same name. GetDataAll replaces the list with every stored row. Callers then add
 * rows with NewAutoGeneralExpenseRow, edit them through the row properties, or mark them Deleted.
 * Save pushes all of that in one transaction, and each row's RowState and IsDirty decide whether
 * it is inserted, updated, deleted or skipped. All SQL runs through the one inherited Command, so
 * every method clears its parameters and replaces its text before executing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;

namespace DalvoTra.Tables
{
    public class AutoGeneralExpense : TableItem
    {
        /// <summary>
        /// Holds loaded rows plus rows created by NewAutoGeneralExpenseRow; Delete removes entries,
        /// and Save walks it by index.
        /// </summary>
        public List<AutoGeneralExpenseRow> Rows;

        /// <summary>
        /// Parameters are bound by name in Insert and Update, so the order of the Parameters.Add
        /// calls need not match the column order written here.
        /// </summary>
        private string insertStatement = "INSERT INTO AutoGeneralExpense (IDAuto, IDConsumable, Date, Amount, Description) VALUES (@IDAuto, @IDConsumable, @Date, @Amount, @Description);";
        private string updateStatement = "UPDATE AutoGeneralExpense SET IDAuto = @IDAuto, IDConsumable = @IDConsumable, Date = @Date, Amount = @Amount, Description = @Description WHERE IDAutoGeneralExpense = @IDAutoGeneralExpense";
        private string deleteStatement = "DELETE FROM AutoGeneralExpense WHERE IDAutoGeneralExpense = @IDAutoGeneralExpense";
        /// <summary>
        /// Insert reads the new key back as the largest IDAutoGeneralExpense in the table right
        /// after its INSERT.
        /// </summary>
        private string newInsertedIDStatement = "SELECT MAX(IDAutoGeneralExpense) IDAutoGeneralExpense FROM AutoGeneralExpense";
        /// <summary>
        /// Ordering by Date then IDConsumable fixes the order of Rows after GetDataAll; rows added
        /// later are appended at the end.
        /// </summary>
        private string selectStatement = "SELECT * FROM AutoGeneralExpense ORDER BY Date, IDConsumable";

        public AutoGeneralExpense(SQLiteConnection connection)
        {
            this.Connection = connection;
            this.Rows = new List<AutoGeneralExpenseRow>();
        }

        /// <summary>
        /// Creates a row in state New, adds it to Rows and returns it so the caller can fill its
        /// fields; nothing reaches the database until Save.
        /// </summary>
        public AutoGeneralExpenseRow NewAutoGeneralExpenseRow()
        {
            AutoGeneralExpenseRow autoGeneralExpenseRow = new AutoGeneralExpenseRow(true);
            Rows.Add(autoGeneralExpenseRow);            
            return autoGeneralExpenseRow;
        }

        public void GetDataAll()
        {
            // Clearing Rows first discards any unsaved New, edited or Deleted rows, and row
            // objects callers still hold are no longer in the list.
            Rows.Clear();
            Command.Parameters.Clear();   
            Command.CommandText = selectStatement;
            Command.Prepare();

            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                while (R.Read())
                {
                    // Columns are read by position from SELECT *, in the order
                    // IDAutoGeneralExpense, IDAuto, IDConsumable, Date, Amount, Description; each
                    // cast needs the value to be exactly that type, and a NULL column arrives as
                    // DBNull and makes the cast throw.
                    Rows.Add(new AutoGeneralExpenseRow((long)R.GetValue(0), (long)R.GetValue(1), (long)R.GetValue(2), (DateTime)R.GetValue(3), (decimal)R.GetValue(4), (string)R.GetValue(5)));
                }
                R.Close();
            }
        }

        /// <summary>
        /// Adds the row to the table, then reads its generated key back into the row and marks it
        /// Record so a later Save does not insert it again.
        /// </summary>
        public void Insert(AutoGeneralExpenseRow autoGeneralExpenseRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", autoGeneralExpenseRow.IDAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDConsumable", autoGeneralExpenseRow.IDConsumable));
            Command.Parameters.Add(new SQLiteParameter("@Date", autoGeneralExpenseRow.Date));
            Command.Parameters.Add(new SQLiteParameter("@Amount", autoGeneralExpenseRow.Amount));
            Command.Parameters.Add(new SQLiteParameter("@Description", autoGeneralExpenseRow.Description));
            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();
            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                R.Read();
                // Assigning through the property also sets IsDirty on the row.
                autoGeneralExpenseRow.IDAutoGeneralExpense = (long)R.GetValue(0);
                R.Close();
            }
            autoGeneralExpenseRow.RowState = RowItem.eRowState.Record;

        }

        /// <summary>
        /// Writes every column of the row, keyed by IDAutoGeneralExpense, whether or not that
        /// column changed.
        /// </summary>
        public void Update(AutoGeneralExpenseRow AutoGeneralExpenseRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", AutoGeneralExpenseRow.IDAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDConsumable", AutoGeneralExpenseRow.IDConsumable));
            Command.Parameters.Add(new SQLiteParameter("@Date", AutoGeneralExpenseRow.Date));
            Command.Parameters.Add(new SQLiteParameter("@Amount", AutoGeneralExpenseRow.Amount));
            Command.Parameters.Add(new SQLiteParameter("@Description", AutoGeneralExpenseRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@IDAutoGeneralExpense", AutoGeneralExpenseRow.IDAutoGeneralExpense));
            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the stored row first and only then removes the object from Rows; if
        /// ExecuteNonQuery throws, the row stays in the list.
        /// </summary>
        public void Delete(AutoGeneralExpenseRow AutoGeneralExpenseRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAutoGeneralExpense", AutoGeneralExpenseRow.IDAutoGeneralExpense));
            Command.Prepare();
            Command.ExecuteNonQuery();
            Rows.Remove(AutoGeneralExpenseRow);
        }

        /// <summary>
        /// Runs inside one transaction; if any statement throws before Commit, disposing the
        /// transaction rolls the database back, though IDs and states already set in memory by
        /// earlier Insert calls remain.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();
            for (int i = 0; i < Rows.Count; i++)
            {
                AutoGeneralExpenseRow autoGeneralExpenseRow = Rows[i];
                // New rows are inserted, Record rows are updated only when IsDirty, and unchanged
                // Record rows are left alone.
                if (autoGeneralExpenseRow.RowState == RowItem.eRowState.New)
                    Insert(autoGeneralExpenseRow);
                else if (autoGeneralExpenseRow.RowState == RowItem.eRowState.Record && autoGeneralExpenseRow.IsDirty)
                    Update(autoGeneralExpenseRow);
                else if (autoGeneralExpenseRow.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(autoGeneralExpenseRow);
                    // Delete removed this row from Rows, so the next row now sits at index i;
                    // stepping back keeps it from being skipped. With Rows [A Deleted, B New], i=0
                    // deletes A, B moves to index 0, i becomes -1 and then 0, and B is inserted.
                    i--;
                }
            }
            transaction.Commit();
            Rows.RemoveAll(del => del.RowState == RowItem.eRowState.Deleted);
        }

        /// <summary>
        /// Searches only the in-memory list and returns the first row with that ID, or null when
        /// none matches, including on an empty list. Unsaved New rows all have ID 0, so FindByID(0)
        /// returns the first of them.
        /// </summary>
        public AutoGeneralExpenseRow FindByID(long idAutoGeneralExpenseRow)
        {
            var AutoGeneralExpense = Rows.Where(AutoGeneralExpenses => AutoGeneralExpenses.IDAutoGeneralExpense.Equals(idAutoGeneralExpenseRow));
            if (AutoGeneralExpense.Count() > 0)
            {
                return AutoGeneralExpense.First();
            }
            return null;
        }

        /// <summary>
        /// One expense record; each property setter marks the row dirty even when the value is
        /// unchanged, which is what makes Save issue an Update.
        /// </summary>
        public class AutoGeneralExpenseRow : RowItem
        {
            private long idAutoGeneralExpense;
            private long idAuto;
            private long idConsumable;
            private DateTime date;
            private decimal amount;
            private string description;

            public AutoGeneralExpenseRow()
            { }

            /// <summary>
            /// Used by NewAutoGeneralExpenseRow: the row starts New and dirty, with ID 0 until
            /// Insert assigns one.
            /// </summary>
            public AutoGeneralExpenseRow(bool isDirty)
            {
                this.IsDirty = true;
                this.RowState = eRowState.New;
            }
            /// <summary>
            /// Used by GetDataAll: fields are written directly instead of through the setters, so
            /// loading does not set IsDirty.
            /// </summary>
            public AutoGeneralExpenseRow(long idAutoGeneralExpense, long idAuto, long idConsumable, DateTime date, decimal amount, string description)
            {
                this.RowState = eRowState.Record;
                this.idAutoGeneralExpense = idAutoGeneralExpense;
                this.idAuto = idAuto;
                this.idConsumable = idConsumable;
                this.date = date;
                this.amount = amount;
                this.description = description;
            }

            public long IDAutoGeneralExpense
            {
                get { return this.idAutoGeneralExpense; }
                set { this.idAutoGeneralExpense = value; this.IsDirty = true; }
            }

            public long IDAuto
            {
                get { return this.idAuto; }
                set { this.idAuto = value; this.IsDirty = true; }
            }

            public long IDConsumable
            {
                get { return this.idConsumable; }
                set { this.idConsumable = value; this.IsDirty = true; }
            }

            public DateTime Date
            {
                get { return this.date; }
                set { this.date = value; this.IsDirty = true; }
            }

            public decimal Amount
            {
                get { return this.amount; }
                set { this.amount = value; this.IsDirty = true; }
            }

            public string Description
            {
                get { return this.description; }
                set { this.description = value; this.IsDirty = true; }
            }
        }
    }
}
