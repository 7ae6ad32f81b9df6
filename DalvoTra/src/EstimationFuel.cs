using System;
using System.Collections.Generic;

namespace DalvoTra
{
    /// <summary>
    /// Fuel estimation of a vehicle and driver: one line per supplier, and the amount, price and
    /// KM of the last and the previous refill.
    /// </summary>
    public class EstimationFuel
    {
        public List<EstimationLineFuel> Lines = new List<EstimationLineFuel>();
        public decimal LastAmount;
        public decimal LastPrice;
        public decimal LastKM;
        public decimal PreviousAmount;
        public decimal PreviousPrice;
        public decimal PreviousKM;
    }
}
