/*
 * Payload holding the number of extra picks granted.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ExtraPicksSkuData
    {
        public int PickAmount { get; set; }
    }
}
