/*
 * Keeps an in-memory list of fines for one SQLite connection and writes it back to the Fine table.
 * Rows come in through NewFineRow (state New) or GetDataByArguments (state Record, with the auto's
 * description from a join). Property setters raise IsDirty, and callers mark rows for removal as
 * Deleted. Save walks the list inside one transaction, calls Insert, Update or Delete according to
 * each row's state, and afterwards drops the Deleted rows. Every SQL method reuses the single
 * Command from TableItem, so each one clears the parameters and resets the command text before it
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;

namespace DalvoTra.Tables
{
    public class Fine : TableItem
    {
        #region Attributes
        /// <summary>
        /// Cache that Save and FindByID work on; it holds plain FineRow objects and also the
        /// FineDisplayRow objects loaded by GetDataByArguments.
        /// </summary>
        public List<FineRow> Rows;
        public List<FineDisplayRow> DisplayRows;
        #endregion

        #region InsertStatement
        /// <summary>
        /// IDFine is not in the column list; Insert gets the new key afterwards through
        /// newInsertedIDStatement.
        /// </summary>
        String insertStatement = "INSERT INTO Fine " +
        "(IDAuto, IDDriver, Date, Amount, Reason, Comment, IsPayed) " +
        "VALUES (@IDAuto, @IDDriver, @Date, @Amount, @Reason, @Comment, @IsPayed);";
        #endregion

        #region UpdateStatement
        /// <summary>
        /// Writes every column, matched by IDFine, so the whole stored fine is overwritten
        /// whichever property changed.
        /// </summary>
        String updateStatement = "UPDATE Fine SET " +
        "IDAuto = @IDAuto, " +
        "IDDriver = @IDDriver, " +
        "Date = @Date, " +
        "Amount = @Amount, " +
        "Reason = @Reason, " +
        "Comment = @Comment, " +
        "IsPayed = @IsPayed " +
        "WHERE IDFine = @IDFine";
        #endregion

        #region DeleteStatement
        String deleteStatement = "DELETE FROM Fine WHERE IDFine = @IDFine";
        #endregion

        #region NewInsertedID
        /// <summary>
        /// Returns the highest IDFine in the table; Insert takes it as the key of the row it has
        /// just written.
        /// </summary>
        String newInsertedIDStatement = "SELECT MAX(IDFine) IDFine FROM Fine";
        #endregion

        #region SelectByAuto
        /// <summary>
        /// Column 0 is the auto's Description and columns 1 to 8 are the Fine columns in table
        /// order, which the positional casts in GetDataByArguments depend on; the newest fines come
        /// first.
        /// </summary>
        String selectByAutoStatement = "SELECT A.Description, F.* FROM Fine F JOIN Auto A ON A.IDAuto = F.IDAuto WHERE F.IDAuto = @IDAuto AND F.IDDriver = @IDDriver ORDER BY Date DESC";
        #endregion

        #region SelectCount
        String selectCount = "SELECT COUNT(*) FROM Fine";
        #endregion

        #region Constructor
        /// <summary>
        /// The connection must be set here, because Command is created lazily on first use and is
        /// bound to Connection at that point.
        /// </summary>
        public Fine(SQLiteConnection connection)
        {
            Connection = connection;
            Rows = new List<FineRow>();
            DisplayRows = new List<FineDisplayRow>();
        }
        #endregion

        /// <summary>
        /// The row starts New and dirty and is already in Rows, so the next Save inserts it.
        /// </summary>
        public FineRow NewFineRow()
        {
            FineRow row = new FineRow(true);
            Rows.Add(row);
            return row;
        }

        #region GetDataBy methods
        /// <summary>
        /// Clears all of Rows, including unsaved New or Deleted rows, then refills it with fines
        /// for the auto and driver currently held in Helper.Session.
        /// </summary>
        public void GetDataByArguments(Int64 idAuto, Int64 idDriver)
        {
            Rows.Clear();
            Command.Parameters.Clear();
            Command.CommandText = selectByAutoStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", Helper.Session.AutoRow.IDAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDDriver", Helper.Session.DriverRow.IDDriver));

            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Reason and Comment may be NULL and become empty strings, but any other NULL
                    // column fails its cast with InvalidCastException. Each row is a
                    // FineDisplayRow in state Record with IsDirty false.
                    Rows.Add(new FineDisplayRow((String)reader.GetValue(0),
                    (Int64)reader.GetValue(1), (Int64)reader.GetValue(2), (Int64)reader.GetValue(3), (DateTime)reader.GetValue(4), (Decimal)reader.GetValue(5), reader.IsDBNull(6) ? string.Empty : (String)reader.GetValue(6),
                    reader.IsDBNull(7) ? string.Empty : (String)reader.GetValue(7), (Boolean)reader.GetValue(8)));
                }
                reader.Close();
            }
        }


        /// <summary>
        /// Counts the rows stored in the Fine table, not the cached Rows; COUNT(*) yields one row,
        /// and Convert.ToInt32 narrows SQLite's 64-bit integer.
        /// </summary>
        public int RowCount()
        {
            int ret = 0;
            Command.Parameters.Clear();
            Command.CommandText = selectCount;

            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    ret = Convert.ToInt32(reader.GetValue(0));
                }
                reader.Close();
            }
        
            return ret;
        }

        #endregion

        #region Insert, Update, Delete
        /// <summary>
        /// Writes the row, reads back its key and switches it to Record. IsDirty is left as it was,
        /// so a row from NewFineRow still counts as dirty on a later Save and is updated then.
        /// </summary>
        public void Insert(FineRow fineRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = insertStatement;
            Command.Parameters.Add(new SQLiteParameter("@IDAuto", fineRow.idAuto));
            Command.Parameters.Add(new SQLiteParameter("@IDDriver", fineRow.idDriver));
            Command.Parameters.Add(new SQLiteParameter("@Date", fineRow.date));
            Command.Parameters.Add(new SQLiteParameter("@Amount", fineRow.amount));
            Command.Parameters.Add(new SQLiteParameter("@Reason", fineRow.reason));
            Command.Parameters.Add(new SQLiteParameter("@Comment", fineRow.comment));
            Command.Parameters.Add(new SQLiteParameter("@IsPayed", fineRow.isPayed));

            Command.Prepare();
            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            // The same command object runs the key query, so the insert's parameters are cleared
            // first.
            Command.Parameters.Clear();
            Command.CommandText = newInsertedIDStatement;

            Command.Prepare();
            using (SQLiteDataReader reader = Command.ExecuteReader())
            {
                reader.Read();
                fineRow.idFine = (Int64)reader.GetValue(0);
                reader.Close();
            }
            fineRow.RowState = RowItem.eRowState.Record;
        }

        /// <summary>
        /// If no stored fine has this IDFine, no row changes and no error is raised; IsDirty is not
        /// cleared.
        /// </summary>
        public void Update(FineRow fineRow)
        {
            try
            {
                Command.Parameters.Clear();
                Command.CommandText = updateStatement;
                Command.Parameters.Add(new SQLiteParameter("@IDAuto", fineRow.idAuto));
                Command.Parameters.Add(new SQLiteParameter("@IDDriver", fineRow.idDriver));
                Command.Parameters.Add(new SQLiteParameter("@Date", fineRow.date));
                Command.Parameters.Add(new SQLiteParameter("@Amount", fineRow.amount));
                Command.Parameters.Add(new SQLiteParameter("@Reason", fineRow.reason));
                Command.Parameters.Add(new SQLiteParameter("@Comment", fineRow.comment));
                Command.Parameters.Add(new SQLiteParameter("@IsPayed", fineRow.isPayed));
                Command.Parameters.Add(new SQLiteParameter("@IDFine", fineRow.idFine));

                Command.Prepare();
                Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks the row Deleted but leaves it in Rows; Save removes such rows from the list after
        /// the commit, so its loop index stays valid.
        /// </summary>
        public void Delete(FineRow fineRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;

            Command.Parameters.Add(new SQLiteParameter("@IDFine", fineRow.idFine));
            Command.Prepare();
            Command.ExecuteNonQuery();
            fineRow.RowState = RowItem.eRowState.Deleted;
        }

        #endregion

        #region Save & clear
        /// <summary>
        /// Inserts New rows, updates dirty Record rows and deletes Deleted rows in one transaction,
        /// then drops Deleted rows from the cache. A throw before Commit disposes the transaction,
        /// which rolls it back.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction trans = Connection.BeginTransaction();
            for (int i = 0; i < Rows.Count; i++)
            {
                FineRow row = Rows[i];
                //New Record
                if (row.RowState == RowItem.eRowState.New)
                {
                    Insert(row);
                }
                else
                {//Modified
                    // Record rows that are not dirty are skipped. Only the property setters raise
                    // IsDirty, so writing the public fields directly does not get a row updated.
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
                        }
                    }
                }
            }
            trans.Commit();

            //Linq way
            Rows.RemoveAll(del => del.RowState.Equals(RowItem.eRowState.Deleted));
        }
        #endregion

        #region Find methods

        /// <summary>
        /// Linear search over the cached Rows that returns the first match or null; unsaved New
        /// rows still have IDFine 0, so FindByID(0) can return one of them.
        /// </summary>
        public FineRow FindByID(Int64 idFineRow)
        {
            var ret = Rows.Where<FineRow>(fines => fines.idFine.Equals(idFineRow));
            if (ret.Count() > 0)
                return ret.First();
            return null;
        }

        #endregion

        /// <summary>
        /// One fine in memory: the SQL methods read the lower-case fields, and the matching
        /// properties also raise IsDirty for Save.
        /// </summary>
        public class FineRow : RowItem
    {
        #region Attributes

        public Int64 idFine;
        public Int64 idAuto;
        public Int64 idDriver;
        public DateTime date;
        public Decimal amount;
        public String reason;
        public String comment;
        public Boolean isPayed;

        #endregion

        #region Constructors

        /// <summary>
        /// RowState keeps its zero value New and IsDirty is false.
        /// </summary>
        public FineRow()
        {
        }

        /// <summary>
        /// Used by NewFineRow; the row starts New and dirty, so Save inserts it.
        /// </summary>
        public FineRow(Boolean isDirty)
        {
            IsDirty = true;
            RowState = RowItem.eRowState.New;
        }


        /// <summary>
        /// Builds a loaded row in state Record with IsDirty false; isPayed keeps its default of
        /// false.
        /// </summary>
        public FineRow(Int64 idFine, Int64 idAuto, Int64 idDriver, DateTime date, Decimal amount, String reason, String comment)
        {
            this.RowState = RowItem.eRowState.Record;
            this.idFine = idFine;
            this.idAuto = idAuto;
            this.idDriver = idDriver;
            this.date = date;
            this.amount = amount;
            this.reason = reason;
            this.comment = comment;
        }

        #endregion

        #region Set & Get

        /// <summary>
        /// IDFine
        /// </summary>		
        public Int64 IDFine
        {
            get
            {
                return this.idFine;
            }
            set
            {
                // Update uses this key in its WHERE clause, so after a change here a Save writes
                // to the stored fine that has the new key.
                this.idFine = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// IDAuto
        /// </summary>		
        public Int64 IDAuto
        {
            get
            {
                return this.idAuto;
            }
            set
            {
                this.idAuto = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// IDDriver
        /// </summary>		
        public Int64 IDDriver
        {
            get
            {
                return this.idDriver;
            }
            set
            {
                this.idDriver = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// Date
        /// </summary>		
        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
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
        /// <summary>
        /// Reason
        /// </summary>		
        public String Reason
        {
            get
            {
                return this.reason;
            }
            set
            {
                this.reason = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// Comment
        /// </summary>		
        public String Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// IsPayed
        /// </summary>		
        public Boolean IsPayed
        {
            get
            {
                return this.isPayed;
            }
            set
            {
                this.isPayed = value;
                IsDirty = true;
            }
        }
        #endregion
    }

        /// <summary>
        /// FineRow plus the auto's description from the join; the description is only shown and is
        /// never written by Insert or Update.
        /// </summary>
        public class FineDisplayRow : FineRow
        {
            #region Attributes
            private String auto;
            #endregion

            public FineDisplayRow()
                : base()
            { }

            public FineDisplayRow(bool isDirty)
                : base(isDirty)
            { }

            /// <summary>
            /// Used for loaded fines, with the stored payment flag, so a later update writes it back.
            /// </summary>
            public FineDisplayRow(String auto, Int64 idFine, Int64 idAuto, Int64 idDriver, DateTime date, Decimal amount, String reason, String comment, Boolean isPayed)
            {
                RowState = RowItem.eRowState.Record;
                this.idFine = idFine;
                this.idAuto = idAuto;
                this.idDriver = idDriver;
                this.date = date;
                this.amount = amount;
                this.reason = reason;
                this.comment = comment;
                this.isPayed = isPayed;
                this.auto = auto;
            }

            #region Set & Get
            public String Auto
            {
                get
                {
                    return this.auto;
                }
                set
                {
                    // IsDirty is left unchanged, so changing Auto alone triggers no Update.
                    this.auto = value;
                }
            }
            #endregion
        }
    }
}
