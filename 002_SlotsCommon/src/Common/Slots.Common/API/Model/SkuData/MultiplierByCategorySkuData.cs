/*
 * Multiplier shapes used by SKU payloads. MultiplierReward is a list of options, each with a value
 * and a duration in milliseconds. MultiplierByCategorySkuData is a per-category list whose items
 * keep the multiplier both as a string and as a float value.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SkuData
{
    public class MultiplierReward
    {
        public IList<MultiplierOption> Options { get; set; }
    }

    public class MultiplierOption
    {
        public double Value { get; set; }
        public long DurationInMillis { get; set; }
    }

    public class MultiplierByCategorySkuData
    {
        public IList<MultiplierRewardItem> Multiplier_reward { get; set; }
    }

    public class MultiplierRewardItem
    {
        public string Category { get; set; }
        public string Multiplier { get; set; }
        public float Value { get; set; }
        public long Duration { get; set; }
    }
}
