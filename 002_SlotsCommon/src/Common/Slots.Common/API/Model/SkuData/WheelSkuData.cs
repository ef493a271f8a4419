/*
 * Names one wheel config id and its type string.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class WheelSkuData
    {
        public long WheelConfigId { get; set; }

        public string Type { get; set; }
    }
}
