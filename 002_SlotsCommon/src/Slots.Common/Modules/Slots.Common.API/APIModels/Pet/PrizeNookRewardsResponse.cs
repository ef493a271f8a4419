/*
 * Reward type and optional bundle id; Nullable<long> is the same as long?.
 */
using System;

namespace Slots.Common.API.Model.Pet
{
    public class PrizeNookRewardsResponse
    {
        public string RewardType { get; set; }
        public Nullable<long> BundleId { get; set; }
    }
}
