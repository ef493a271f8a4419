/*
 * Stamp card state: target and reached stamp counts, two remaining-time values, a reward amount,
 * per-stamp quantities and available payment option ids.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.StampCard
{
    public class StampCardInfoResponse
    {
        public int TargetStampsCount { get; set; }
        public int ReachedStampsCount { get; set; }
        public long RemainingCardTs { get; set; }
        public long RemainingSettingTs { get; set; }
        public double RewardAmount { get; set; }
        public IList<double> StampQuantity { get; set; }
        public List<int> AvailablePaymentOptions { get; set; }
    }
}
