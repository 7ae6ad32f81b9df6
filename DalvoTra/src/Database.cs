/*
 * Holds one SQLite connection, opened lazily from Session.ConnectionString and shared with Table.
 * ExeQuery runs non-query statements on that connection, and GetDefaultValue fills the reference
 * tables and loads the translations for Session.Language.
 */
using System.Data.SQLite;
using DalvoTra.Protect;

namespace DalvoTra
{
  public class Database
  {
    private SQLiteConnection connection;
    public Table Tables;

    public Database()
    {
      // Reading Connection here opens the connection, so construction throws if the database
      // cannot be opened.
      Tables = new Table(Connection);
    }

    public SQLiteConnection Connection
    {
      get 
      {
        if (connection == null)
        {
          connection = new SQLiteConnection(DalvoTra.Helper.Session.ConnectionString);
          connection.Open();
        }
        return connection; 
      }
      set { connection = value; }
    }

    public void ExeQuery(string query)
    {
      using (SQLiteCommand command = new SQLiteCommand(query, Connection))
      {
        command.ExecuteNonQuery();
      }
    }

    public void GetDefaultValue()
    {
      Tables.Operator.GetDataAll();
      Tables.Auto.GetDataAll();
      Tables.Consumable.GetDataAll();
      Tables.Driver.GetDataAll();
      Tables.Supplier.GetDataAll();
      Tables.SparePart.GetDataAll();
      Tables.Translation.GetDataByLanguage(DalvoTra.Helper.Session.Language);
    }
  }
}
