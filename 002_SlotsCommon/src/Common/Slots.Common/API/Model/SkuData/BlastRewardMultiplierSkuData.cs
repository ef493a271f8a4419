/*
 * Carries only the duration of a blast multiplier reward.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class BlastRewardMultiplierSkuData
    {
        public long Duration { get; set; }
    }
}
