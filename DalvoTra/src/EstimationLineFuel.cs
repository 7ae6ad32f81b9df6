/*
 * Holds one supplier's fuel figures: record count, total, minimum, maximum and average amounts,
 * plus minimum, maximum and average price.
 */
using System;
using System.Data.SQLite;

namespace DalvoTra
{
    public class EstimationLineFuel
    {
        public string Supplier;
        public Int32 Records;
        public decimal TotalAmount;
        public decimal MinAmount;
        public decimal MaxAmount;
        public decimal AvgAmount;
        public decimal AvgPrice;
        public decimal MinPrice;
        public decimal MaxPrice;
    }
}
