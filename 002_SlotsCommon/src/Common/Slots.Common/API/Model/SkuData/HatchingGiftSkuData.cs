/*
 * Payload carrying the master type string of a hatching gift.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class HatchingGiftSkuData
    {
        public string MasterType { get; set; }
    }
}
