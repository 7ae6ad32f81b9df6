/*
 * Mirrors the Consumable table in an in-memory list and saves changes back in one transaction.
 * GetDataAll loads every row ordered by Description, and AsComboItems turns the list into combo
 * entries. Callers add rows with NewConsumableRow, edit Description, or mark rows Deleted. Save
 * then inserts New rows, updates dirty Record rows and deletes Deleted rows. Deleting a consumable
 * also removes its ServiceConsumable rows, and all statements share the inherited Command, so each
 * method resets its parameters and text first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;

namespace DalvoTra.Tables
{
    public class Consumable : TableItem
    {
        public List<ConsumableRow> Rows;

        private string insertStatement = "INSERT INTO Consumable (Description) VALUES (@Description);";
        private string updateStatement = "UPDATE Consumable SET Description = @Description WHERE IDConsumable = @IDConsumable";
        private string deleteStatement = "DELETE FROM ServiceConsumable WHERE IDConsumable = @IDConsumable;DELETE FROM Consumable WHERE IDConsumable = @IDConsumable";
        /// <summary>
        /// Read after each INSERT to take the new row's ID as the table's largest IDConsumable.
        /// </summary>
        private string newInsertedIDStatement = "SELECT MAX(IDConsumable) IDConsumable FROM Consumable";
        private string selectStatement = "SELECT * FROM Consumable ORDER BY Description";

        public Consumable(SQLiteConnection connection)
        {
            this.Connection = connection;
            this.Rows = new List<ConsumableRow>();
        }

        public ConsumableRow NewConsumableRow()
        {
            ConsumableRow ConsumableRow = new ConsumableRow(true);
            Rows.Add(ConsumableRow);
            return ConsumableRow;
        }

        public void GetDataAll()
        {
            // Replaces the list entirely, dropping any unsaved New, edited or Deleted rows.
            Rows.Clear();
            Command.Parameters.Clear();
            Command.CommandText = selectStatement;
            Command.Prepare();

            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                while (R.Read())
                {
                    // Column 0 must be the integer ID and column 1 the description; a NULL
                    // description arrives as DBNull and the string cast throws.
                    Rows.Add(new ConsumableRow((long)R.GetValue(0), (string)R.GetValue(1)));
                }
                R.Close();
            }
        }

        /// <summary>
        /// Builds a fresh list on every read, pairing each row's Description with its IDConsumable
        /// in Rows order; rows still New (ID 0) or marked Deleted are included as well.
        /// </summary>
        public List<ComboItem> AsComboItems
        {
            get
            {
                var comboItems = new List<ComboItem>();
                for (int i = 0; i < Rows.Count; i++)
                {
                    comboItems.Add(new ComboItem(Rows[i].Description, Rows[i].IDConsumable));
                }
                return comboItems;
            }
        }

        /// <summary>
        /// Inserts the description, then copies the largest stored ID back into the row and
        /// switches it to Record.
        /// </summary>
        public void Insert(ConsumableRow consumableRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@Description", consumableRow.Description));
            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();
            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                R.Read();
                consumableRow.IDConsumable = (long)R.GetValue(0);
                R.Close();
            }
            consumableRow.RowState = RowItem.eRowState.Record;

        }

        public void Update(ConsumableRow consumableRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@Description", consumableRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@IDConsumable", consumableRow.IDConsumable));
            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs both DELETE statements before removing the row from Rows, so a failed delete leaves
        /// the row in the list.
        /// </summary>
        public void Delete(ConsumableRow consumableRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDConsumable", consumableRow.IDConsumable));
            Command.Prepare();
            Command.ExecuteNonQuery();
            Rows.Remove(consumableRow);
        }

        /// <summary>
        /// All changes run in one transaction; without Commit, disposal rolls the database back,
        /// but in-memory states already changed by Insert or Delete are not restored.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();
            for (int i = 0; i < Rows.Count; i++)
            {
                ConsumableRow consumableRow = Rows[i];
                if (consumableRow.RowState == RowItem.eRowState.New)
                    Insert(consumableRow);
                else if (consumableRow.RowState == RowItem.eRowState.Record && consumableRow.IsDirty)
                    Update(consumableRow);
                else if (consumableRow.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(consumableRow);
                    // Delete shrank Rows, so the row after this one moved to index i; decrementing
                    // makes the loop visit it. With [X Deleted, Y Deleted], i=0 removes X, Y moves
                    // to 0, i goes to -1 then 0, and Y is deleted too.
                    i--;
                }
            }
            transaction.Commit();
            Rows.RemoveAll(del => del.RowState == RowItem.eRowState.Deleted);
        }

        /// <summary>
        /// Searches only the in-memory list and returns the first match, or null when nothing
        /// matches; Count enumerates the filtered rows once, and First enumerates again up to the
        /// match.
        /// </summary>
        public ConsumableRow FindByID(long idConsumableRow)
        {
            var Consumable = Rows.Where(consumables => consumables.IDConsumable.Equals(idConsumableRow));
            if (Consumable.Count() > 0)
            {
                return Consumable.First();
            }
            return null;
        }

        /// <summary>
        /// Property setters flag the row dirty on every assignment, so Save updates it; the value
        /// constructor sets fields directly so loaded rows are not flagged.
        /// </summary>
        public class ConsumableRow : RowItem
        {
            private long idConsumable;
            private string description;

            public ConsumableRow()
            { }
            /// <summary>
            /// Starts as New and dirty with ID 0; Insert later gives it the ID read back from the
            /// table.
            /// </summary>
            public ConsumableRow(bool isDirty)
            {
                this.IsDirty = true;
                this.RowState = eRowState.New;
            }

            public ConsumableRow(long idConsumable, string description)
            {
                this.RowState = eRowState.Record;
                this.idConsumable = idConsumable;
                this.description = description;
            }

            public long IDConsumable
            {
                get { return this.idConsumable; }
                set { this.idConsumable = value; this.IsDirty = true; }
            }

            public string Description
            {
                get { return this.description; }
                set { this.description = value; this.IsDirty = true; }
            }
        }
    }
}
