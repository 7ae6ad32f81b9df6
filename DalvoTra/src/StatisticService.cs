/*
 * Holds aggregate service cost figures for one period marked by month, year and week: record
 * count, then total, maximum, minimum and average for the overall amount, labor, consumables and
 * spare parts.
 */
using System.Data.SQLite;

namespace DalvoTra
{
    public class StatisticService
    {
        /// <summary>
        /// Every field starts at zero, so any figure left unset reads as zero.
        /// </summary>
        public long Records = 0;
        public int Month = 0;
        public int Year = 0;
        public int Week = 0;

        ///// Field /////
        public double TotalAmount = 0;
        public double MaxAmount = 0;
        public double MinAmount = 0;
        public double AvgAmount = 0;

        ///// Labor /////
        public double TotalLabor = 0;
        public double MaxLabor = 0;
        public double MinLabor = 0;
        public double AvgLabor = 0;

        ///// Consumable /////
        public double TotalConsumable = 0;
        public double MaxConsumable = 0;
        public double MinConsumable = 0;
        public double AvgConsumable = 0;

        ///// Spare part /////
        public double TotalSparePart = 0;
        public double MaxSparePart = 0;
        public double MinSparePart = 0;
        public double AvgSparePart = 0;
    }
}
