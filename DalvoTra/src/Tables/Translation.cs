/*
 * Keeps the texts of one language in memory and syncs them with the Translation table, where
 * Language and Code together identify a row. GetDataByLanguage loads one language into Rows.
 * Translate looks a code up there, and when the code is missing it adds a New row whose value is
 * the code itself and sets RequireSave. Save then runs Insert, Update or Delete for each pending
 * row inside one transaction and clears RequireSave. CloneLanguage copies one language's rows
 * under a new name directly in the database. All statements reuse the Command inherited from
 * TableItem.
 */
using DalvoTra.Helper;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace DalvoTra.Tables
{
    public class Translation : TableItem
    {
        #region variables

        /// <summary>
        /// Holds one language at a time, the one last passed to GetDataByLanguage, plus any rows
        /// added since.
        /// </summary>
        public List<TranslationRow> Rows;

        /// <summary>
        /// Set only by Translate when it adds a missing code, and cleared by a Save that commits.
        /// </summary>
        public bool RequireSave;

        private string insertStatement = "INSERT INTO Translation (Language, Code, Value) VALUES (@Language, @Code, @Value);";
        /// <summary>
        /// Only Value is written, and Language and Code pick the record. A row whose Language or
        /// Code was changed after loading is updated under the new pair, which may match no record.
        /// </summary>
        private string updateStatement = "UPDATE Translation SET Value = @Value WHERE Language = @Language AND Code = @Code";
        private string deleteStatement = "DELETE FROM Translation WHERE Language = @Language AND Code = @Code";
        private string selectStatement = "SELECT * FROM Translation WHERE Language = @Language ORDER BY Code";
        private string selectLanguages = "SELECT DISTINCT Language FROM Translation ORDER BY Language";
        /// <summary>
        /// Gives no column list, so the table must have exactly these three columns in this order,
        /// the same order GetDataByLanguage reads by position.
        /// </summary>
        private string cloneLanguageStatement = "INSERT INTO Translation SELECT @NewLanguage, Code, Value FROM Translation WHERE Language = @OriginalLanguage";

        #endregion

        #region Contructors

        /// <summary>
        /// Rows starts empty until a language is loaded.
        /// </summary>
        public Translation(SQLiteConnection connection)
        {
            Connection = connection;

            Rows = new List<TranslationRow>();
        }

        /// <summary>
        /// Language and Code stay null until the caller sets them, and the row reaches the database
        /// only through Save.
        /// </summary>
        public TranslationRow NewTranslationRow()
        {
            TranslationRow newRow = new TranslationRow(true);

            Rows.Add(newRow);

            return newRow;
        }

        #endregion

        #region methods

        #region Get

        /// <summary>
        /// Replaces Rows with that language's rows, ordered by Code. New, edited or deleted rows
        /// not yet saved are lost.
        /// </summary>
        public void GetDataByLanguage(string language)
        {
            Rows.Clear();

            Command.Parameters.Clear();
            Command.CommandText = selectStatement;

            Command.Parameters.Add(new SQLiteParameter("@Language", language));

            Command.Prepare();

            using (SQLiteDataReader reader = Command.ExecuteReader())
            {

                while (reader.Read())
                {
                    // Reads by position: language, code, value. A NULL in any column fails the
                    // cast.
                    Rows.Add(new TranslationRow((string)reader.GetValue(0), (string)reader.GetValue(1), (string)reader.GetValue(2)));
                }

                reader.Close();
            }
        }

        /// <summary>
        /// Queries the database on every read and overwrites Command's text. Each distinct language
        /// appears once, used as both the shown text and the value.
        /// </summary>
        public List<ComboItem> GetLanguagesAsComboItems
        {
            get
            {
                List<ComboItem> comboItems = new List<ComboItem>();

                Command.Parameters.Clear();
                Command.CommandText = selectLanguages;

                Command.Prepare();

                using (SQLiteDataReader reader = Command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        string code = (string)reader.GetValue(0);

                        comboItems.Add(new ComboItem(code, code));
                    }

                    reader.Close();
                }

                return comboItems;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// No key is read back, because the row's own Language and Code form its key.
        /// </summary>
        public void Insert(TranslationRow TranslationRow)
        {
            try
            {
                Command.Parameters.Clear();
                Command.CommandText = insertStatement;

                Command.Parameters.Add(new SQLiteParameter("@Language", TranslationRow.Language));
                Command.Parameters.Add(new SQLiteParameter("@Code", TranslationRow.Code));
                Command.Parameters.Add(new SQLiteParameter("@Value", TranslationRow.Value));

                Command.Prepare();
                Command.ExecuteNonQuery();

                // Reached only when the insert succeeded, so a failed row stays New.
                TranslationRow.RowState = RowItem.eRowState.Record;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Update(TranslationRow TranslationRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = updateStatement;

            Command.Parameters.Add(new SQLiteParameter("@Language", TranslationRow.Language));
            Command.Parameters.Add(new SQLiteParameter("@Code", TranslationRow.Code));
            Command.Parameters.Add(new SQLiteParameter("@Value", TranslationRow.Value));

            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes by the Language and Code pair, then removes the row from Rows for Save's i--
        /// step.
        /// </summary>
        public void Delete(TranslationRow TranslationRow)
        {
            Command.Parameters.Clear();
            Command.CommandText = deleteStatement;

            Command.Parameters.Add(new SQLiteParameter("@Language", TranslationRow.Language));
            Command.Parameters.Add(new SQLiteParameter("@Code", TranslationRow.Code));

            Command.Prepare();
            Command.ExecuteNonQuery();

            Rows.Remove(TranslationRow);
        }

        /// <summary>
        /// Follows the same pass as the other table classes: New rows insert, dirty Record rows
        /// update, Deleted rows delete.
        /// </summary>
        public void Save()
        {
            using SQLiteTransaction transaction = Connection.BeginTransaction();

            for (int i = 0; i < Rows.Count; i++)
            {
                TranslationRow row = Rows[i];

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
                    // Delete removed this row, so the next row now sits at index i and must not be
                    // skipped.
                    i--;
                }
            }

            transaction.Commit();

            Rows.RemoveAll(del => del.RowState.Equals(RowItem.eRowState.Deleted));

            // Runs only after Commit, so an exception during the loop leaves RequireSave set.
            RequireSave = false;
        }

        #endregion

        #region Find

        /// <summary>
        /// Matches Code exactly and case-sensitively, within the loaded language only. A row whose
        /// Code is still null makes the query throw.
        /// </summary>
        public TranslationRow FindByCode(string code)
        {
            IEnumerable<TranslationRow> query = from Translations
                                              in Rows
                                              where Translations.Code.Equals(code)
                                              select Translations;

            return query.Count() > 0 ? query.First() : null;
        }

        /// <summary>
        /// With no row for "Save", Translate("Save") adds a New row with Code "Save" and Value
        /// "Save" and returns "Save". A later call finds that row instead of adding another.
        /// </summary>
        public string Translate(string code)
        {
            TranslationRow row = FindByCode(code);

            if (row == null)
            {
                row = new TranslationRow(true);
                // The new row takes its language from Session.Language, not from the language
                // passed to GetDataByLanguage.
                row.Language = Session.Language;
                row.Code = code;
                row.Value = code;

                Rows.Add(row);

                RequireSave = true;
            }

            return row.Value;
        }

        #endregion
        #endregion

        #region methods

        /// <summary>
        /// Loading the original language first is what proves it has rows. Afterwards Rows holds
        /// the original language, while the copies exist only in the database, written outside
        /// Save's transaction.
        /// </summary>
        public void CloneLanguage(string originalLanguage, string newLanguage)
        {
            GetDataByLanguage(originalLanguage);

            // An unknown or empty original language stops here, with the message looked up through
            // Translate.
            if (Rows.Count <= 0)
                throw new Exception(Translate("NoRecords"));

            Command.Parameters.Clear();
            Command.CommandText = cloneLanguageStatement;

            Command.Parameters.Add(new SQLiteParameter("@NewLanguage", newLanguage));
            Command.Parameters.Add(new SQLiteParameter("@OriginalLanguage", originalLanguage));

            Command.Prepare();
            Command.ExecuteNonQuery();
        }

        #endregion

        #region Row Class

        /// <summary>
        /// In-memory copy of one Translation record, whose setters mark it dirty for Save.
        /// </summary>
        public class TranslationRow : RowItem
        {
            #region variables

            private string language;

            private string code;

            private string value;

            #endregion

            public TranslationRow() { }

            /// <summary>
            /// Used to Create a new Row
            /// </summary>
            /// <param name="isDirty"></param>
            public TranslationRow(bool isDirty)
            {
                IsDirty = true;
                RowState = RowItem.eRowState.New;
            }

            /// <summary>
            /// Used to Update a Row
            /// </summary>
            /// <param name="language"></param>
            /// <param name="code"></param>
            /// <param name="value"></param>
            public TranslationRow(string language, string code, string value)
            {
                // Fields are set directly, bypassing the setters, so a loaded row starts clean.
                RowState = RowItem.eRowState.Record;

                this.language = language;
                this.code = code;
                this.value = value;
            }

            #region properties

            public string Language
            {
                get
                {
                    return language;
                }
                set
                {
                    language = value;
                    IsDirty = true;
                }
            }

            public string Code
            {
                get
                {
                    return code;
                }
                set
                {
                    code = value;
                    IsDirty = true;
                }
            }

            public string Value
            {
                get
                {
                    return value;
                }
                set
                {
                    this.value = value;
                    IsDirty = true;
                }
            }

            #endregion
        }
        #endregion
    }
}
