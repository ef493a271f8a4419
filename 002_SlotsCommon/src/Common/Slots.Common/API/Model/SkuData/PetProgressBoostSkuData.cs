/*
 * Progress boost payload with a double value and an IDurationSkuData duration.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PetProgressBoostSkuData : IDurationSkuData
    {
        public double Value { get; set; }

        public long Duration { get; set; }
    }
}
