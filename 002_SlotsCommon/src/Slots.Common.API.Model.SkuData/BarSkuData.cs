/*
 * SKU data for a bar: an amount plus type, strategy and source strings.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class BarSkuData
    {
        public long Amount { get; set; }
        public string Type { get; set; }
        public string Strategy { get; set; }
        public string Source { get; set; }
    }
}
