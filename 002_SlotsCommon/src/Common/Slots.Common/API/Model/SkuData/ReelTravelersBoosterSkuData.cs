/*
 * Booster payload that names a feature string and carries a duration and a progress multiplier.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ReelTravelersBoosterSkuData : IDurationSkuData
    {
        public string Feature { get; set; }

        public long Duration { get; set; }

        public double ProgressMultiplier { get; set; }
    }
}
