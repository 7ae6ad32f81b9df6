/*
 * Base for the table classes: holds the SQLite connection and lazily creates one SQLiteCommand on
 * it, which all of a table's queries then share.
 */
using System.Data.SQLite;

namespace DalvoTra.Tables
{
    public class TableItem
    {
        #region Attributes
        public SQLiteConnection Connection;
        private SQLiteCommand command;
        #endregion

        public SQLiteCommand Command
        {
            get
            {
                if (command == null)
                {
                    command = new SQLiteCommand(Connection);
                }
                return command;
            }
            set
            {
                this.command = value;
            }
        }
    }
}
