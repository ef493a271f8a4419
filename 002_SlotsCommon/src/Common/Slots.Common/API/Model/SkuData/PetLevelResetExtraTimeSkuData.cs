/*
 * Carries the extra time granted, in milliseconds.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PetLevelResetExtraTimeSkuData
    {
        public long DurationMs { get; set; }
    }
}
