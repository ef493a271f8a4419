/*
 * Pair of asset key strings for main and stats presentation.
 */
namespace Slots.Common.API.Model.StoreCoupon
{
    public class PresentationData
    {
        public string mainAssetKey { get; set; }
        public string statsAssetKey { get; set; }
    }
}
