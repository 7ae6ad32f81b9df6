/*
 * Loads, edits and saves rows of the Operator table in a SQLite database through an in-memory list
 * of OperatorRow objects. GetDataAll fills Rows from the database. Callers then add rows with
 * NewOperatorRow, change them through the row setters, or set RowState to Deleted. Save writes
 * each pending change inside one transaction by calling Insert, Update or Delete. Every database
 * method reuses the Command inherited from TableItem, resetting its text and parameters before
 * each statement, so these calls must not overlap. Authorize and FindByID search only the loaded
 * list, never the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;

namespace DalvoTra.Tables
{
    public class Operator : TableItem
    {
        /// <summary>
        /// Filled by GetDataAll in FirstName, LastName order. Rows added by NewOperatorRow go at
        /// the end, and Delete takes rows out of it.
        /// </summary>
        public List<OperatorRow> Rows;

        /// <summary>
        /// The key column is not supplied here. Insert reads it back afterwards with
        /// newInsertedIDStatement.
        /// </summary>
        private string insertStatement = "INSERT INTO Operator (FirstName, LastName, Account, Password) VALUES (@FirstName, @LastName, @Account, @Password);";
        private string updateStatement = "UPDATE Operator SET FirstName = @FirstName, LastName = @LastName, Account = @Account, Password = @Password WHERE IDOperator = @IDOperator";
        private string deleteStatement = "DELETE FROM Operator WHERE IDOperator = @IDOperator";
        /// <summary>
        /// Takes the highest key as the new row's key, so no other insert may run between this and
        /// the insert.
        /// </summary>
        private string newInsertedIDStatement = "SELECT MAX(IDOperator) IDOperator FROM Operator";
        private string selectStatement = "SELECT * FROM Operator ORDER BY FirstName, LastName";

        /// <summary>
        /// Rows starts empty, and nothing is read until GetDataAll runs.
        /// </summary>
        public Operator(SQLiteConnection connection)
        {
            this.Connection = connection;
            this.Rows = new List<OperatorRow>();
        }

        /// <summary>
        /// The row goes into Rows at once, in the New state with IDOperator 0. It reaches the
        /// database only when Save calls Insert.
        /// </summary>
        public OperatorRow NewOperatorRow()
        {
            OperatorRow operatorRow = new OperatorRow(true);
            Rows.Add(operatorRow);
            return operatorRow;
        }

        /// <summary>
        /// Reloads every operator, sorted by name, and drops unsaved changes in the list.
        /// </summary>
        public void GetDataAll()
        {
            Rows.Clear();
            // Command is shared by every method, so parameters left over from an earlier Insert or
            // Update are cleared before the select runs.
            Command.Parameters.Clear();
            Command.CommandText = selectStatement;
            Command.Prepare();

            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                while (R.Read())
                {
                    // Reads by position: key, first name, last name, account, encoded password.
                    Rows.Add(new OperatorRow((long)R.GetValue(0), (string)R.GetValue(1), (string)R.GetValue(2), (string)R.GetValue(3), (string)R.GetValue(4)));
                }
                R.Close();
            }
        }

        /// <summary>
        /// Returns the loaded operator whose account and password match, or null. Passwords are
        /// kept encoded, so the typed password is encoded before it is compared.
        /// </summary>
        public OperatorRow Authorize(string account, string password)
        {
            string encodedPassword = DalvoTra.Helper.Code.Encode(password);
            // Both comparisons are exact and case-sensitive. If several loaded rows match, the
            // first in list order is returned.
            var Operator = Rows.Where(operators => operators.Account == account && operators.Password == encodedPassword);
            if (Operator.Count() > 0)
            {
                return Operator.First();
            }
            return null;
        }

        /// <summary>
        /// Writes the row, then reads the new key back and marks the row Record, so a later Save
        /// does not insert it again.
        /// </summary>
        public void Insert(OperatorRow operatorRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@FirstName", operatorRow.FirstName));
            Command.Parameters.Add(new SQLiteParameter("@LastName", operatorRow.LastName));
            Command.Parameters.Add(new SQLiteParameter("@Account", operatorRow.Account));
            Command.Parameters.Add(new SQLiteParameter("@Password", operatorRow.Password));
            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();
            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                R.Read();
                // Assigned through the setter, so the row is also marked dirty.
                operatorRow.IDOperator = (long)R.GetValue(0);
                R.Close();
            }
            operatorRow.RowState = RowItem.eRowState.Record;
        }

        /// <summary>
        /// Writes all four columns whatever changed, matching on IDOperator. The affected-row count
        /// is not read, so an ID with no record changes nothing and raises no error.
        /// </summary>
        public void Update(OperatorRow operatorRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@FirstName", operatorRow.FirstName));
            Command.Parameters.Add(new SQLiteParameter("@LastName", operatorRow.LastName));
            Command.Parameters.Add(new SQLiteParameter("@Account", operatorRow.Account));
            Command.Parameters.Add(new SQLiteParameter("@Password", operatorRow.Password));
            Command.Parameters.Add(new SQLiteParameter("@IDOperator", operatorRow.IDOperator));
            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        public void Delete(OperatorRow operatorRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDOperator", operatorRow.IDOperator));
            Command.Prepare();
            Command.ExecuteNonQuery();
            // Removing the row from Rows is what the i-- step in Save relies on.
            Rows.Remove(operatorRow);
        }

        /// <summary>
        /// A New row is inserted whatever its IsDirty flag. A Record row is updated only when
        /// dirty, and a clean Record row is left alone.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();
            // Rows.Count is read again on every pass because Delete shrinks the list during the
            // loop.
            for (int i = 0; i < Rows.Count; i++)
            {
                OperatorRow operatorRow = Rows[i];
                if (operatorRow.RowState == RowItem.eRowState.New)
                    Insert(operatorRow);
                else if (operatorRow.RowState == RowItem.eRowState.Record && operatorRow.IsDirty)
                    Update(operatorRow);
                else if (operatorRow.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(operatorRow);
                    // Delete removed the row from Rows. Stepping back keeps the row that moved
                    // into this index from being skipped.
                    i--;
                }
            }
            transaction.Commit();
            Rows.RemoveAll(del => del.RowState == RowItem.eRowState.Deleted);
        }

        /// <summary>
        /// Searches only the loaded rows and returns null when none has the key. FindByID(0) can
        /// return an unsaved New row, whose key is still 0.
        /// </summary>
        public OperatorRow FindByID(long idOperatorRow)
        {
            var Operator = Rows.Where(operators => operators.IDOperator.Equals(idOperatorRow));
            if (Operator.Count() > 0)
            {
                return Operator.First();
            }
            return null;
        }

        /// <summary>
        /// In-memory copy of one Operator record. Every property setter marks it dirty, so Save
        /// knows to update it.
        /// </summary>
        public class OperatorRow : RowItem
        {
            private long idOperator;
            private string firstName;
            private string lastName;
            private string account;
            private string password;

            public OperatorRow()
            { }
            /// <summary>
            /// The argument is not used. A new row always starts dirty and in the New state.
            /// </summary>
            public OperatorRow(bool isDirty)
            {
                this.IsDirty = true;
                this.RowState = eRowState.New;
            }

            /// <summary>
            /// Sets the fields directly, bypassing the setters, so a row read by GetDataAll starts
            /// clean and is not written back unless changed.
            /// </summary>
            public OperatorRow(long idOperator, string firstName, string lastName, string account, string password)
            {
                this.RowState = eRowState.Record;
                this.idOperator = idOperator;
                this.firstName = firstName;
                this.lastName = lastName;
                this.account = account;
                this.password = password;
            }

            public long IDOperator
            {
                get { return this.idOperator; }
                set { this.idOperator = value; this.IsDirty = true; }
            }

            public string FirstName
            {
                get { return this.firstName; }
                set { this.firstName = value; this.IsDirty = true; }
            }

            public string LastName
            {
                get { return this.lastName; }
                set { this.lastName = value; this.IsDirty = true; }
            }

            public string Account
            {
                get { return this.account; }
                set { this.account = value; this.IsDirty = true; }
            }

            /// <summary>
            /// Held as written by Helper.Code.Encode.
            /// </summary>
            public string Password
            {
                get { return this.password; }
                set { this.password = value; this.IsDirty = true; }
            }
        }
    }
}
