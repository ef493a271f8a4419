/*
 * Flattened cashback state for one source: availability, balance, expiry, capacities, bundle ids,
 * eligible machines, goal settings and the source type.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Cashback
{
    public class CashbackModel
    {
        public bool Available { get; set; }
        public long Balance { get; set; }
        public long ExpireIn { get; set; }
        public long Capacity { get; set; }
        public int BundleId { get; set; }
        public long TotalCapacity { get; set; }
        public int TotalCapacityBundleId { get; set; }
        public IList<int> Machines { get; set; }
        /// <summary>
        /// Reuses CashBackGoalExtraSettings for the wedge count and initial win.
        /// </summary>
        public CashBackGoalExtraSettings Info { get; set; }
        public string SourceType { get; set; }
    }
}
