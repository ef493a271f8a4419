/*
 * One raw indicator: a string feature id, a value, and milliseconds until expiry.
 */
namespace Slots.Common.API.Model.BoosterIndicator
{
    public class IndicatorInfoResponse
    {
        public string FeatureId { get; set; }
        public double Value { get; set; }
        public long ExpirationMillis { get; set; }
    }
}
