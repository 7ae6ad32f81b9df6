/*
 * Builds one object per database table and hands each of the thirteen the same SQLiteConnection
 * given to the constructor, so callers reach every table through one instance.
 */
using System.Data.SQLite;

namespace DalvoTra
{
    public class Table
    {
        /// <summary>
        /// Holds the same reference the table objects received; assigning another connection to
        /// this field later leaves the one they hold unchanged.
        /// </summary>
        public SQLiteConnection Connection;

        public DalvoTra.Tables.Auto Auto;

        public DalvoTra.Tables.AutoGeneralExpense AutoGeneralExpense;

        public DalvoTra.Tables.Consumable Consumable;

        public DalvoTra.Tables.Driver Driver;

        public DalvoTra.Tables.Fine Fine;

        public DalvoTra.Tables.Fuel Fuel;

        public DalvoTra.Tables.Service Service;

        public DalvoTra.Tables.ServiceConsumable ServiceConsumable;

        public DalvoTra.Tables.ServiceSparePart ServiceSparePart;

        public DalvoTra.Tables.SparePart SparePart;

        public DalvoTra.Tables.Supplier Supplier;

        public DalvoTra.Tables.Translation Translation;

        public DalvoTra.Tables.Operator Operator;

        /// <summary>
        /// Only stores references and creates the table objects in the order listed; the connection
        /// has to be usable before any of them runs a query.
        /// </summary>
        public Table(SQLiteConnection connection)
        {
            Connection = connection;

            Auto = new DalvoTra.Tables.Auto(connection);

            AutoGeneralExpense = new DalvoTra.Tables.AutoGeneralExpense(connection);

            Consumable = new DalvoTra.Tables.Consumable(connection);

            Driver = new DalvoTra.Tables.Driver(connection);

            Fine = new DalvoTra.Tables.Fine(connection);

            Fuel = new DalvoTra.Tables.Fuel(connection);

            Service = new DalvoTra.Tables.Service(connection);

            ServiceConsumable = new DalvoTra.Tables.ServiceConsumable(connection);

            ServiceSparePart = new DalvoTra.Tables.ServiceSparePart(connection);

            SparePart = new DalvoTra.Tables.SparePart(connection);

            Supplier = new DalvoTra.Tables.Supplier(connection);

            Translation = new DalvoTra.Tables.Translation(connection);

            Operator = new DalvoTra.Tables.Operator(connection);
        }
    }
}
