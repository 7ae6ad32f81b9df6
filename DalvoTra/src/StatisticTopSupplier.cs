/*
 * Holds one supplier's total, minimum, maximum and average amounts as decimals.
 */
namespace DalvoTra
{
    public class StatisticTopSupplier
    {
        public string Supplier;
        public decimal Total;
        public decimal Min;
        public decimal Max;
        public decimal Avg;
    }
}
