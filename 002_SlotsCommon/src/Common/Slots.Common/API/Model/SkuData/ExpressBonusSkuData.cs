/*
 * Express bonus payload with a float value and a duration.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ExpressBonusSkuData
    {
        public float Value { get; set; }
        public long Duration { get; set; }
    }
}
