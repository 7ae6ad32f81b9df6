/*
 * Holds aggregate figures for one period marked by month, year and week: record count, the total,
 * minimum, maximum and average of amount and liters, and the price range and average.
 */
namespace DalvoTra
{
    public class StatisticInfo
    {
        ///// RECORDS /////
        public long Records = 0;
        public int Month = 0;
        public int Year = 0;
        public int Week = 0;

        ///// Field /////
        public double TotalAmount = 0;
        public double MinAmount = 0;
        public double MaxAmount = 0;
        public double AvgAmount = 0;

        ///// Field /////
        public double TotalLiter = 0;
        public double MinLiter = 0;
        public double MaxLiter = 0;
        public double AvgLiter = 0;

        ///// Field /////
        public double MinPrice = 0;
        public double MaxPrice = 0;
        public double AvgPrice = 0;
    }
}
