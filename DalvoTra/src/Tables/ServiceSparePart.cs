/*
 * Keeps in-memory links between services and spare parts, each with an amount, and writes them to
 * the ServiceSparePart table. Rows and DisplayRows are separate caches. GetRowsByIDService refills
 * Rows, and GetDisplayRowsByIDService refills DisplayRows with each spare part's description; each
 * one replaces only the entries for the given service. NewServiceSparePartRow adds New rows,
 * property setters raise IsDirty, and Save applies Insert, Update or Delete by state inside one
 * transaction. Delete also takes the row out of Rows, and Save's loop allows for that. All SQL
 * runs through the one Command inherited from TableItem, so each method clears the parameters
 * first.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;

/////////////////////////////////////////////////////////////////////////
// Class: ServiceSparePart
// Description: Data layer class for the table: ServiceSparePart
/////////////////////////////////////////////////////////////////////////

namespace DalvoTra.Tables
{
	public class ServiceSparePart : TableItem
	{
        /// <summary>
        /// Can hold rows for several services at once; Save, FindByID and
        /// GetServiceSparePartByIDService work on this list.
        /// </summary>
        public List<ServiceSparePartRow> Rows;
        /// <summary>
        /// Save iterates only Rows, so edits made to these display objects are never written.
        /// </summary>
        public List<ServiceSparePartDisplayRow> DisplayRows;

        #region insertStatement
        /// <summary>
        /// IDServiceSparePart is not in the column list; Insert gets the new key afterwards through
        /// newInsertedIDStatement.
        /// </summary>
        String insertStatement = "INSERT INTO ServiceSparePart " +
             "(IDService, IDSparePart, Amount) " +
             "VALUES (@IDService, @IDSparePart, @Amount);";
        #endregion        
        #region updateStatement
        String updateStatement = "UPDATE ServiceSparePart SET " +
            "IDService = @IDService, " +
            "IDSparePart = @IDSparePart, " +
            "Amount  = @Amount " +
            "WHERE IDServiceSparePart = @IDServiceSparePart";
        #endregion        
        #region deleteStatement
        String deleteStatement = "DELETE FROM ServiceSparePart WHERE IDServiceSparePart = @IDServiceSparePart";
        #endregion
        #region newInsertedIdStatement
        /// <summary>
        /// Insert takes the highest key in the table as the key of the row it has just written.
        /// </summary>
        String newInsertedIDStatement = "SELECT MAX(IDServiceSparePart) IDServiceSparePart FROM ServiceSparePart";
        #endregion
        #region selectRowByIDService
        /// <summary>
        /// SELECT * must return IDServiceSparePart, IDService, IDSparePart and Amount in that
        /// order, because GetRowsByIDService casts the columns by position.
        /// </summary>
        String selectRowByIDService = "SELECT * FROM ServiceSparePart " +
                                       "WHERE IDService = @IDService " +
                                       "ORDER BY IDServiceSparePart DESC;";
        #endregion
        /// <summary>
        /// The inner join leaves out links whose IDSparePart has no matching SparePart row.
        /// </summary>
        String selectDisplayRowByIDService = "SELECT SP.Description, SSP.* FROM ServiceSparePart SSP JOIN SparePart SP ON SP.IDSparePart = SSP.IDSparePart WHERE SSP.IDService = @IDService";

		public ServiceSparePart(SQLiteConnection connection)
		{
            this.Connection = connection;
            Rows = new List<ServiceSparePartRow>();
            DisplayRows = new List<ServiceSparePartDisplayRow>();
		}

        /// <summary>
        /// Starts New and dirty and is already in Rows, so the next Save inserts it.
        /// </summary>
        public ServiceSparePartRow NewServiceSparePartRow()
        {
            ServiceSparePartRow ret = new ServiceSparePartRow(true);
            Rows.Add(ret);
            return ret;
        }
		#region  GetDataBy methods

        /// <summary>
        /// The Where query is deferred and runs again on every Count and First call, so each pass
        /// sees the list after the previous Remove. For example, with three matches the loop
        /// removes one per pass, and after the third pass Count returns 0.
        /// </summary>
        private void RemoveRowsByIDService(Int64 idService)
        {
            var spareparts = Rows.Where(spareparts => spareparts.IDService.Equals(idService));
            while (spareparts.Count() > 0)
            {
                Rows.Remove(spareparts.First());
            }
        }

        /// <summary>
        /// Same re-queried loop as RemoveRowsByIDService, applied to DisplayRows.
        /// </summary>
        private void RemoveDisplayRowsByIDService(Int64 idService)
        {
            var spareparts = DisplayRows.Where(spareparts => spareparts.IDService.Equals(idService));
            while (spareparts.Count() > 0)
            {
                DisplayRows.Remove(spareparts.First());
            }
        }

        /// <summary>
        /// Drops the cached rows for this service before reloading, including unsaved New or
        /// Deleted ones, so the service's rows do not appear twice. Rows for other services stay.
        /// </summary>
        public void GetRowsByIDService(Int64 idService)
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
                    // Loaded rows are Record with IsDirty false; a NULL in any column would fail
                    // its cast.
                    Rows.Add(new ServiceSparePartRow((Int64)reader.GetValue(0), (Int64)reader.GetValue(1), (Int64)reader.GetValue(2), (Decimal)reader.GetValue(3)));
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Refreshes DisplayRows for this service in the same way that GetRowsByIDService refreshes
        /// Rows.
        /// </summary>
        public void GetDisplayRowsByIDService(Int64 idService)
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
                    // Index 1 onward maps to IDServiceSparePart, IDService, IDSparePart, Amount,
                    // and the constructor takes idSparePart before idService.
                    DisplayRows.Add(new ServiceSparePartDisplayRow((String)reader.GetValue(0), (Int64)reader.GetValue(1), (Int64)reader.GetValue(3), (Int64)reader.GetValue(2), (Decimal)reader.GetValue(4)));
                }
                reader.Close();
            }
        }

		#endregion

		#region  Insert, Update, Delete
        /// <summary>
        /// The key is set through the property, which also sets IsDirty, so a later Save updates
        /// this row as well.
        /// </summary>
        public void Insert(ServiceSparePartRow serviceSparePartRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDService", serviceSparePartRow.IDService));
            Command.Parameters.Add(new SQLiteParameter("@IDSparePart", serviceSparePartRow.IDSparePart));
            Command.Parameters.Add(new SQLiteParameter("@Amount", serviceSparePartRow.Amount));

            Command.Prepare();
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;

            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                reader.Read();
                serviceSparePartRow.IDServiceSparePart = (Int64)reader.GetValue(0);
                reader.Close();
            }
            serviceSparePartRow.RowState = RowItem.eRowState.Record;
        }

        /// <summary>
        /// Overwrites all three columns by key; if no row matches, nothing changes and no error is
        /// raised.
        /// </summary>
        public void Update(ServiceSparePartRow ServiceSparePartRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDService", ServiceSparePartRow.IDService));
            Command.Parameters.Add(new SQLiteParameter("@IDSparePart", ServiceSparePartRow.IDSparePart));
            Command.Parameters.Add(new SQLiteParameter("@Amount", ServiceSparePartRow.Amount));
            Command.Parameters.Add(new SQLiteParameter("@IDServiceSparePart", ServiceSparePartRow.IDServiceSparePart));

            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Unlike Fine.Delete, this removes the row from Rows and leaves its RowState unchanged.
        /// </summary>
        public void Delete(ServiceSparePartRow ServiceSparePartRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDServiceSparePart", ServiceSparePartRow.IDServiceSparePart));
            Command.Prepare();
            Command.ExecuteNonQuery();
            Rows.Remove(ServiceSparePartRow);
        }
       
		#region Save & clear
        /// <summary>
        /// Applies every row state in one transaction: New rows are inserted, dirty Record rows
        /// updated, Deleted rows removed. If any statement throws, Commit is never reached and the
        /// disposed transaction rolls back.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction trans = Connection.BeginTransaction();

            // Rows.Count is read on each pass because Delete removes from Rows; the row that
            // follows a deleted one moves into index i, so i is stepped back.
            for (int i = 0; i < Rows.Count; i++)
            {
                ServiceSparePartRow row = Rows[i];
                //New Record
                if (row.RowState == RowItem.eRowState.New)
                {
                    Insert(row);
                }
                else
                {//Modified
                    // Record rows that are not dirty are skipped; writing the public fields
                    // directly does not raise IsDirty.
                    if (row.RowState == RowItem.eRowState.Record)
                    {
                        if (row.IsDirty)
                        {
                            Update(row);
                        }
                    }
                    else//Deleted
                    {
                        if (row.RowState == RowItem.eRowState.Deleted)
                        {
                            Delete(row);
                            i--;
                        }
                    }
                }
            }
            trans.Commit();

            //Linq way
            Rows.RemoveAll(del => del.RowState.Equals(RowItem.eRowState.Deleted));
        }  
		#endregion

		#endregion

		#region  Find methods

        /// <summary>
        /// Returns the matching cached rows as a new array, or null instead of an empty array when
        /// none match, so callers must check for null.
        /// </summary>
        public ServiceSparePartRow[] GetServiceSparePartByIDService(Int64 idService)
        {
            var ret = Rows.Where(sparepart => sparepart.IDService.Equals(idService));
            if (ret.Count() > 0)
                return ret.ToArray();
            return null;
        }

        /// <summary>
        /// Returns the first cached match or null; unsaved New rows still have key 0.
        /// </summary>
        public ServiceSparePartRow FindByID(Int64 idServiceSparePartRow)
        {
            var ret = Rows.Where(ServiceSpareParts => ServiceSpareParts.IDServiceSparePart.Equals(idServiceSparePartRow));
            if (ret.Count() > 0)
                return ret.First();
            return null;
        }

		#endregion

        /// <summary>
        /// One link in memory: the SQL methods read the fields, and the properties also raise
        /// IsDirty for Save.
        /// </summary>
        public class ServiceSparePartRow : RowItem
        {
            #region Var definition
            public Int64 idServiceSparePart;
            public Int64 idService;
            public Int64 idSparePart;
            public Decimal amount;
            #endregion
            #region Constructors
            /// <summary>
            /// RowState keeps its zero value New and IsDirty is false.
            /// </summary>
            public ServiceSparePartRow()
            {
            }

            public ServiceSparePartRow(Boolean isDirty)
            {
                IsDirty = true;
                RowState = eRowState.New;
            }

            /// <summary>
            /// Builds a loaded row in state Record with IsDirty false; idService comes before
            /// idSparePart here.
            /// </summary>
            public ServiceSparePartRow(Int64 idServiceSparePart, Int64 idService, Int64 idSparePart, Decimal amount)
            {
                RowState = eRowState.Record;
                this.idServiceSparePart = idServiceSparePart;
                this.idService = idService;
                this.idSparePart = idSparePart;
                this.amount = amount;
            }
            #endregion

            #region Set & Get
            /// <summary>
            /// idServiceSparePart
            /// </summary>		
            public Int64 IDServiceSparePart
            {
                get
                {
                    return this.idServiceSparePart;
                }
                set
                {
                    this.idServiceSparePart = value;
                    IsDirty = true;
                }
            }
            /// <summary>
            /// IDService
            /// </summary>		
            public Int64 IDService
            {
                get
                {
                    return this.idService;
                }
                set
                {
                    this.idService = value;
                    IsDirty = true;
                }
            }
            /// <summary>
            /// IDSparePart
            /// </summary>		
            public Int64 IDSparePart
            {
                get
                {
                    return this.idSparePart;
                }
                set
                {
                    this.idSparePart = value;
                    IsDirty = true;
                }
            }
            /// <summary>
            /// Amount
            /// </summary>		
            public Decimal Amount
            {
                get
                {
                    return this.amount;
                }
                set
                {
                    this.amount = value;
                    IsDirty = true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds the spare part's description from the join; it is not a ServiceSparePart column.
        /// </summary>
        public class ServiceSparePartDisplayRow : ServiceSparePartRow
        {
            #region Attributes
            private String sparePart;
            #endregion

            public ServiceSparePartDisplayRow()
                : base()
            { }

            public ServiceSparePartDisplayRow(bool isDirty)
                : base(isDirty)
            { }

            public ServiceSparePartDisplayRow(String sparePart, Int64 idServiceSparePart, Int64 idSparePart, Int64 idService, Decimal amount)
            {
                // The row starts as Record with IsDirty false.
                RowState = eRowState.Record;
                this.sparePart = sparePart;
                this.idServiceSparePart = idServiceSparePart;
                this.idSparePart = idSparePart;
                this.idService = idService;
                this.amount = amount;
            }

            #region Set & Get
            public String SparePart
            {
                get
                {
                    return this.sparePart;
                }
                set
                {
                    this.sparePart = value;
                    // This raises IsDirty even though Update writes no description, so for a row
                    // held in Rows it can lead to an Update of unchanged columns.
                    IsDirty = true;
                }
            }
            #endregion
        }
    } 
}
