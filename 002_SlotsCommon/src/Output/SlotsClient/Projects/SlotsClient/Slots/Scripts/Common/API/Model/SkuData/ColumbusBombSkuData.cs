/*
 * Extends AmountSkuData with a Force flag.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ColumbusBombSkuData : AmountSkuData
    {
        public bool Force { get; set; }
    }
}
