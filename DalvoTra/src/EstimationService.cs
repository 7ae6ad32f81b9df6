using System;
using System.Collections.Generic;

namespace DalvoTra
{
    /// <summary>
    /// Service estimation of a vehicle and driver: the consumable lines and the spare part lines,
    /// one per supplier and item.
    /// </summary>
    public class EstimationService
    {
        public List<EstimationLineService> Consumables = new List<EstimationLineService>();
        public List<EstimationLineService> SpareParts = new List<EstimationLineService>();
    }
}
