/*
 * Keeps two in-memory lists for the ServiceConsumable table: Rows, the editable rows, and
 * DisplayRows, the same rows joined with the Consumable description for showing. The Get methods
 * drop the cached rows they are about to reload and refill them from the database, while the Find
 * methods search only the cache, with FindOrGetById querying on a miss. Edits reach the database
 * only through Save, which picks insert, update or delete from each row's RowState and IsDirty.
 * Every method reuses the inherited Command, so each clears its parameters and sets its text
 * before running.
 */
using DalvoTra.Helper;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace DalvoTra.Tables
{
    public class ServiceConsumable : TableItem
    {
        #region variables

        /// <summary>
        /// The only list Save writes from; rows added, edited or marked Deleted here stay pending
        /// until Save runs.
        /// </summary>
        public List<ServiceConsumableRow> Rows;
        /// <summary>
        /// Filled by GetDisplayRowsByIDService; Save never reads this list, so edits to these
        /// objects are not written.
        /// </summary>
        public List<ServiceConsumableDisplayRow> DisplayRows;

        private string insertStatement = "INSERT INTO ServiceConsumable (IDService, IDConsumable, Amount) VALUES (@IDService, @IDConsumable, @Amount);";
        private string updateStatement = "UPDATE ServiceConsumable SET IDService = @IDService, IDConsumable = @IDConsumable, Amount = @Amount WHERE IDServiceConsumable = @IDServiceConsumable";
        private string deleteStatement = "DELETE FROM ServiceConsumable WHERE IDServiceConsumable = @IDServiceConsumable";
        /// <summary>
        /// Run right after the INSERT in Insert: the largest IDServiceConsumable in the table is
        /// taken as the id of the row just added.
        /// </summary>
        private string newInsertedIDStatement = "SELECT MAX(IDServiceConsumable) IDServiceConsumable FROM ServiceConsumable";
        /// <summary>
        /// Newest rows come first, so GetRowsByIDService appends them to Rows in descending id
        /// order.
        /// </summary>
        private string selectRowByIDService = "SELECT * FROM ServiceConsumable WHERE IDService = @IDService ORDER BY IDServiceConsumable DESC;";
        /// <summary>
        /// Description comes first, so each ServiceConsumable column sits one index later than in
        /// the plain SELECT * statements.
        /// </summary>
        private string selectDisplayRowByIDService = "SELECT C.Description, SC.* FROM ServiceConsumable SC JOIN Consumable C ON C.IDConsumable = SC.IDConsumable WHERE SC.IDService = @IDService";
        private string selectByIdStatement = "SELECT * FROM ServiceConsumable WHERE IDServiceConsumable = @IDServiceConsumable";

        #endregion

        #region Constructors

        public ServiceConsumable(SQLiteConnection connection)
        {
            Connection = connection;
            Rows = new List<ServiceConsumableRow>();
            DisplayRows = new List<ServiceConsumableDisplayRow>();
        }

        /// <summary>
        /// The row joins Rows with state New, so the next Save inserts it; its IDServiceConsumable
        /// stays 0 until Insert reads the new id back.
        /// </summary>
        public ServiceConsumableRow NewServiceConsumableRow()
        {
            ServiceConsumableRow newRow = new ServiceConsumableRow(true);

            Rows.Add(newRow);

            return newRow;
        }

        /// <summary>
        /// The LINQ query is deferred, so each Count() re-scans the current Rows; removing the
        /// first match per pass empties the match set without changing the list during enumeration.
        /// Unsaved new, edited or Deleted rows for that service are dropped too.
        /// </summary>
        private void RemoveRowsByIDService(long idService)
        {
            IEnumerable<ServiceConsumableRow> query = from ServiceConsumables in Rows
                                                        where ServiceConsumables.IDService.Equals(idService)
                                                        select ServiceConsumables;

            while (query.Count() > 0)
            {
                Rows.Remove(query.First());
            }
        }

        private void RemoveDisplayRowsByIDService(long idService)
        {
            IEnumerable<ServiceConsumableDisplayRow> query = from ServiceConsumables in DisplayRows
                                                             where ServiceConsumables.IDService.Equals(idService)
                                                             select ServiceConsumables;

            while (query.Count() > 0)
            {
                DisplayRows.Remove(query.First());
            }
        }
        #endregion

        #region Methods

        #region Get

        /// <summary>
        /// Removing the cached copy first keeps a reload from leaving two rows with the same id in
        /// Rows; pending edits to that row are discarded.
        /// </summary>
        public void GetDataByID(long idServiceConsumable)
        {
            Rows.RemoveAll(row => row.IDServiceConsumable.Equals(idServiceConsumable));

            Command.Parameters.Clear();
            Command.CommandText = selectByIdStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDServiceConsumable", idServiceConsumable));

            Command.Prepare();

            using (SQLiteDataReader reader = Command.ExecuteReader())
            {

                while (reader.Read())
                {
                    // SELECT * yields IDServiceConsumable, IDService, IDConsumable, Amount; the
                    // unboxing casts need exactly long and decimal values, so a NULL or another
                    // type throws InvalidCastException.
                    Rows.Add(new ServiceConsumableRow((long)reader.GetValue(0), (long)reader.GetValue(1), (long)reader.GetValue(2), (decimal)reader.GetValue(3)));
                }

                reader.Close();
            }
        }

        /// <summary>
        /// Replaces every cached row of one service with the current database rows; a service with
        /// no rows ends up with none in Rows.
        /// </summary>
        public void GetRowsByIDService(long idService)
        {
            RemoveRowsByIDService(idService);

            Command.Parameters.Clear();
            Command.CommandText = selectRowByIDService;

            Command.Parameters.Add(new SQLiteParameter("@IDService", idService));

            Command.Prepare();

            using (SQLiteDataReader reader = Command.ExecuteReader())
            {

                while (reader.Read())
                {
                    Rows.Add(new ServiceConsumableRow((long)reader.GetValue(0), (long)reader.GetValue(1), (long)reader.GetValue(2), (decimal)reader.GetValue(3)));
                }

                reader.Close();
            }
        }

        public void GetDisplayRowsByIDService(long idService)
        {
            RemoveDisplayRowsByIDService(idService);

            Command.Parameters.Clear();
            Command.CommandText = selectDisplayRowByIDService;

            Command.Parameters.Add(new SQLiteParameter("@IDService", idService));

            Command.Prepare();


            using (SQLiteDataReader reader = Command.ExecuteReader())
            {

                while (reader.Read())
                {
                    // In the joined result index 1 is IDServiceConsumable, 2 is IDService and 3 is
                    // IDConsumable; the constructor takes idConsumable before idService, hence 3
                    // is passed ahead of 2.
                    DisplayRows.Add(new ServiceConsumableDisplayRow((string)reader.GetValue(0), (long)reader.GetValue(1), (long)reader.GetValue(3), (long)reader.GetValue(2), (decimal)reader.GetValue(4)));
                }

                reader.Close();
            }
        }



        #endregion

        #region Save

        /// <summary>
        /// Two statements run in sequence on the same Command: the INSERT, then the MAX query whose
        /// single value becomes the row's id. IsDirty is not reset here.
        /// </summary>
        public void Insert(ServiceConsumableRow serviceConsumableRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDService", serviceConsumableRow.IDService));
            Command.Parameters.Add(new SQLiteParameter("@IDConsumable", serviceConsumableRow.IDConsumable));
            Command.Parameters.Add(new SQLiteParameter("@Amount", serviceConsumableRow.Amount));

            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;

            Command.Prepare();

            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                reader.Read();

                serviceConsumableRow.IDServiceConsumable = (long)reader.GetValue(0);

                reader.Close();
            }

            // Marking the row Record stops a later Save from inserting it again.
            serviceConsumableRow.RowState = RowItem.eRowState.Record;
        }

        /// <summary>
        /// Matches on IDServiceConsumable, so the row needs an id read back by Insert or loaded
        /// from the database; RowState and IsDirty are left as they are.
        /// </summary>
        public void Update(ServiceConsumableRow ServiceConsumableRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDService", ServiceConsumableRow.IDService));
            Command.Parameters.Add(new SQLiteParameter("@IDConsumable", ServiceConsumableRow.IDConsumable));
            Command.Parameters.Add(new SQLiteParameter("@Amount", ServiceConsumableRow.Amount));
            Command.Parameters.Add(new SQLiteParameter("@IDServiceConsumable", ServiceConsumableRow.IDServiceConsumable));

            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Also removes the row from Rows, shifting later entries down by one; the loop in Save
        /// accounts for this.
        /// </summary>
        public void Delete(ServiceConsumableRow ServiceConsumableRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDServiceConsumable", ServiceConsumableRow.IDServiceConsumable));

            Command.Prepare();
            Command.ExecuteNonQuery();

            Rows.Remove(ServiceConsumableRow);
        }

        /// <summary>
        /// The using block disposes the transaction on exit, so an exception before Commit rolls
        /// back the database work, while in-memory changes already made, such as new ids, Record
        /// states and rows removed from Rows, stay.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();

            for (int i = 0; i < Rows.Count; i++)
            {
                ServiceConsumableRow row = Rows[i];

                if (row.RowState == RowItem.eRowState.New)
                {
                    Insert(row);
                }
                else if (row.RowState == RowItem.eRowState.Record && row.IsDirty)
                {
                    Update(row);
                }
                else if (row.RowState == RowItem.eRowState.Deleted)
                {
                    Delete(row);
                    // Delete shortened Rows, so the index steps back to visit the row that moved
                    // into this slot. Example: Rows is [A Deleted, B New]; at i = 0 A is deleted,
                    // Rows becomes [B], i goes to -1 then 0, and B is inserted.
                    i--;
                }
            }

            transaction.Commit();

            Rows.RemoveAll(del => del.RowState.Equals(RowItem.eRowState.Deleted));
        }

        #endregion

        #region Find

        /// <summary>
        /// Searches only the cache, rows of any state included, and returns null instead of an
        /// empty array when nothing matches.
        /// </summary>
        public ServiceConsumableRow[] GetServiceConsumableByIDService(long idService)
        {
            var query = from consumable in Rows where consumable.IDService.Equals(idService) select consumable;

            if (query.Count() > 0)
            {
                return query.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Cache only; unsaved new rows all have id 0, so FindByID(0) returns the first of them
        /// added.
        /// </summary>
        public ServiceConsumableRow FindByID(long idServiceConsumableRow)
        {
            IEnumerable<ServiceConsumableRow> query = from ServiceConsumables
                                              in Rows
                                              where ServiceConsumables.IDServiceConsumable.Equals(idServiceConsumableRow)
                                              select ServiceConsumables;

            return query.Count() != 0 ? query.First() : null;
        }

        public ServiceConsumableDisplayRow FindDisplayByID(long idServiceConsumableDisplayRow)
        {
            IEnumerable<ServiceConsumableDisplayRow> query = from items in DisplayRows where items.IDServiceConsumable.Equals(idServiceConsumableDisplayRow) select items;

            return query.Count() != 0 ? query.First() : null;
        }

        /// <summary>
        /// A cache miss triggers GetDataByID, and the result is null only when the database has no
        /// such row either.
        /// </summary>
        public ServiceConsumableRow FindOrGetById(long idServiceConsumableRow)
        {
            ServiceConsumableRow row = FindByID(idServiceConsumableRow);

            if (row == null)
            {
                GetDataByID(idServiceConsumableRow);

                row = FindByID(idServiceConsumableRow);
            }

            return row;
        }

        #endregion

        #endregion

        #region Row Class

        /// <summary>
        /// The public lower-case fields can be written directly, which skips the IsDirty marking
        /// that the properties do.
        /// </summary>
        public class ServiceConsumableRow : RowItem
        {
            #region variables

            public long idServiceConsumable;
            public long idService;
            public long idConsumable;
            public decimal amount;

            #endregion

            public ServiceConsumableRow() { }

            /// <summary>
            /// Used to Create a new Row
            /// </summary>
            /// <param name="isDirty"></param>
            public ServiceConsumableRow(bool isDirty)
            {
                IsDirty = true;
                RowState = RowItem.eRowState.New;
            }

            /// <summary>
            /// Used to Update a Row
            /// </summary>
            /// <param name="idServiceConsumable"></param>
            /// <param name="idService"></param>
            /// <param name="idConsumable"></param>
            /// <param name="amount"></param>
            public ServiceConsumableRow(long idServiceConsumable, long idService, long idConsumable, decimal amount)
            {
                // Assigning the fields rather than the properties keeps this constructor from
                // setting IsDirty, so loading alone does not make Save update the row.
                RowState = RowItem.eRowState.Record;

                this.idServiceConsumable = idServiceConsumable;
                this.idService = idService;
                this.idConsumable = idConsumable;
                this.amount = amount;
            }

            #region properties

            /// <summary>
            /// Each setter marks the row dirty even when the value is unchanged; Amount = Amount
            /// still sends a Record row through Update on the next Save.
            /// </summary>
            public long IDServiceConsumable
            {
                get
                {
                    return idServiceConsumable;
                }
                set
                {
                    idServiceConsumable = value;
                    IsDirty = true;
                }
            }

            public long IDService
            {
                get
                {
                    return idService;
                }
                set
                {
                    idService = value;
                    IsDirty = true;
                }
            }

            public long IDConsumable
            {
                get
                {
                    return idConsumable;
                }
                set
                {
                    idConsumable = value;
                    IsDirty = true;
                }
            }

            public decimal Amount
            {
                get
                {
                    return amount;
                }
                set
                {
                    amount = value;
                    IsDirty = true;
                }
            }

            #endregion
        }

        /// <summary>
        /// Adds the consumable description from the join; its setter marks IsDirty, but these rows
        /// live in DisplayRows, which Save does not write.
        /// </summary>
        public class ServiceConsumableDisplayRow : ServiceConsumableRow
        {
            #region variables

            private string consumable;

            #endregion

            public ServiceConsumableDisplayRow() { }

            /// <summary>
            /// Used to Create a new Row
            /// </summary>
            /// <param name="isDirty"></param>
            public ServiceConsumableDisplayRow(bool isDirty)
            {
                IsDirty = true;
                RowState = RowItem.eRowState.New;
            }

            /// <summary>
            /// Used to Update a Row
            /// </summary>
            /// <param name="consumable"></param>
            /// <param name="idServiceConsumable"></param>
            /// <param name="idConsumable"></param>
            /// <param name="idService"></param>
            /// <param name="amount"></param>
            public ServiceConsumableDisplayRow(string consumable, long idServiceConsumable, long idConsumable, long idService, decimal amount)
            {
                RowState = RowItem.eRowState.Record;
                this.consumable = consumable;
                this.idServiceConsumable = idServiceConsumable;
                this.idConsumable = idConsumable;
                this.idService = idService;
                this.amount = amount;
            }

            #region properties

            public string Consumable
            {
                get
                {
                    return consumable;
                }
                set
                {
                    consumable = value;
                    IsDirty = true;
                }
            }

            #endregion
        }
        #endregion
    }
}
