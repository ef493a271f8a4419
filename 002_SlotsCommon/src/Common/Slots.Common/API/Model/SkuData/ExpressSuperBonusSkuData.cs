/*
 * Exposes DurationMS through IDurationSkuData; Duration reads and writes the same millisecond
 * value.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ExpressSuperBonusSkuData : IDurationSkuData
    {
        public long DurationMS { get; set; }

        public long Duration { get => DurationMS; set => DurationMS = value; }
    }
}
