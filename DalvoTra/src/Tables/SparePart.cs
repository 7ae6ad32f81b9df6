/*
 * Keeps an in-memory list of spare part rows and writes the changes back to the SparePart table
 * through the inherited Command and Connection. GetDataAll replaces Rows with what is in the
 * database. NewSparePartRow adds a row marked New, and callers edit rows through properties that
 * mark them dirty. Save then walks Rows inside one transaction and inserts, updates or deletes
 * each row according to its RowState. Each statement method clears the shared Command's parameters
 * and sets its own text before running, so no value carries over from an earlier call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;

namespace DalvoTra.Tables
{
    public class SparePart : TableItem
    {
        public List<SparePartRow> Rows;

        private string insertStatement = "INSERT INTO SparePart (Description) VALUES (@Description);";
        private string updateStatement = "UPDATE SparePart SET Description = @Description WHERE IDSparePart = @IDSparePart";
        /// <summary>
        /// Two statements run in one command. Rows in ServiceSparePart that point to this
        /// spare part are removed first, then the spare part itself.
        /// </summary>
        private string deleteStatement = "DELETE FROM ServiceSparePart WHERE IDSparePart = @IDSparePart;DELETE FROM SparePart WHERE IDSparePart = @IDSparePart";
        /// <summary>
        /// Reads back the key of the row just inserted as the largest IDSparePart in the table;
        /// Insert runs it right after its INSERT on the same command.
        /// </summary>
        private string newInsertedIDStatement = "SELECT MAX(IDSparePart) IDSparePart FROM SparePart";
        private string selectStatement = "SELECT * FROM SparePart ORDER BY Description";

        public SparePart(SQLiteConnection connection)
        {
            this.Connection = connection;
            this.Rows = new List<SparePartRow>();
        }

        /// <summary>
        /// The row starts with RowState New and IDSparePart 0 and is only written by the next Save;
        /// a GetDataAll before that clears it from Rows.
        /// </summary>
        public SparePartRow NewSparePartRow()
        {
            SparePartRow SparePartRow = new SparePartRow(true);
            Rows.Add(SparePartRow);
            return SparePartRow;
        }

        /// <summary>
        /// Reloads every spare part, sorted by description, and drops unsaved changes in the list.
        /// </summary>
        public void GetDataAll()
        {
            // Clearing first means any unsaved New, edited or Deleted rows are lost, not merged.
            Rows.Clear();
            Command.Parameters.Clear();
            Command.CommandText = selectStatement;
            Command.Prepare();

            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                while (R.Read())
                {
                    // Column 0 is cast to long as the key and column 1 to string as the
                    // description; a NULL description would be DBNull and make the cast throw.
                    Rows.Add(new SparePartRow((long)R.GetValue(0), (string)R.GetValue(1)));
                }
                R.Close();
            }
        }

        /// <summary>
        /// Builds a new list on each get, in Rows order, with the description as title and the
        /// boxed long key as value.
        /// </summary>
        public List<ComboItem> AsComboItems
        {
            get
            {
                var comboItems = new List<ComboItem>();
                for (int i = 0; i < Rows.Count; i++)
                {
                    comboItems.Add(new ComboItem(Rows[i].Description, Rows[i].IDSparePart));
                }
                return comboItems;
            }
        }

        public void Insert(SparePartRow sparePartRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@Description", sparePartRow.Description));
            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;
            Command.Prepare();
            using (SQLiteDataReader R = Command.ExecuteReader())
            {
                R.Read();
                // Assigning through the property also sets IsDirty, and nothing here clears it
                // again.
                sparePartRow.IDSparePart = (long)R.GetValue(0);
                R.Close();
            }
            // Record status keeps the next Save from inserting this row a second time.
            sparePartRow.RowState = RowItem.eRowState.Record;

        }

        public void Update(SparePartRow sparePartRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@Description", sparePartRow.Description));
            Command.Parameters.Add(new SQLiteParameter("@IDSparePart", sparePartRow.IDSparePart));
            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        public void Delete(SparePartRow sparePartRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDSparePart", sparePartRow.IDSparePart));
            Command.Prepare();
            Command.ExecuteNonQuery();
            // The row leaves Rows at once, which is why Save steps its index back after each
            // delete.
            Rows.Remove(sparePartRow);
        }

        /// <summary>
        /// If anything throws before Commit, the using declaration disposes the uncommitted
        /// transaction and the whole batch is rolled back.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();
            for (int i = 0; i < Rows.Count; i++)
            {
                SparePartRow sparePartRow = Rows[i];
                if (sparePartRow.RowState == RowItem.eRowState.New)
                    Insert(sparePartRow);
                else if (sparePartRow.RowState == RowItem.eRowState.Record && sparePartRow.IsDirty)
                    Update(sparePartRow);
                else if (sparePartRow.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(sparePartRow);
                    // Delete shifted the later rows down by one, so the same index is read again;
                    // for example with [A New, B Deleted, C dirty], B is deleted at i=1, i goes
                    // back to 0 and then forward to 1, where C now sits and is updated.
                    i--;
                }
            }
            transaction.Commit();
            // Deleted rows are already taken out of Rows by Delete inside the loop, so this only
            // removes rows still marked Deleted after the commit.
            Rows.RemoveAll(del => del.RowState == RowItem.eRowState.Deleted);
        }

        /// <summary>
        /// Returns the first row whose key matches, or null; unsaved New rows all have key 0, so a
        /// lookup of 0 can return one of them.
        /// </summary>
        public SparePartRow FindByID(long idSparePartRow)
        {
            var SparePart = Rows.Where(spareparts => spareparts.IDSparePart.Equals(idSparePartRow));
            if (SparePart.Count() > 0)
            {
                return SparePart.First();
            }
            return null;
        }

        public class SparePartRow : RowItem
        {
            private long idSparePart;
            private string description;

            public SparePartRow()
            { }
            public SparePartRow(bool isDirty)
            {
                this.IsDirty = true;
                this.RowState = eRowState.New;
            }

            /// <summary>
            /// Rows built from the database start as Record and not dirty, because the fields are
            /// set directly and not through the properties.
            /// </summary>
            public SparePartRow(long idSparePart, string description)
            {
                this.RowState = eRowState.Record;
                this.idSparePart = idSparePart;
                this.description = description;
            }

            public long IDSparePart
            {
                get { return this.idSparePart; }
                // Setting either property marks the row dirty even when the value is unchanged,
                // and Save updates only Record rows that are dirty.
                set { this.idSparePart = value; this.IsDirty = true; }
            }

            public string Description
            {
                get { return this.description; }
                set { this.description = value; this.IsDirty = true; }
            }
        }
    }
}
