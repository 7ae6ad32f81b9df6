/*
 * Carries a supplier, spare part and consumable with their record count and total, minimum,
 * maximum and average values.
 */
using System;
using System.Data.SQLite;

namespace DalvoTra
{
    public class EstimationLineService
    {
        public string Supplier;
        public string SparePart;
        public string Consumable;
        public Int32 Records;
        public decimal Total;
        public decimal Min;
        public decimal Max;
        public decimal Avg;
    }
}
