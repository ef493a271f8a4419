namespace Slots.Common.API.Model.PlayAfterPurchase
{
    /// <summary>
    /// The sku data of a play-after-purchase reward: a percent of what was bought with a sku, given back to play.
    /// </summary>
    public class PlayAfterPurchaseInfo
    {
        public int SkuId { get; set; }
        public double Percent { get; set; }
    }
}
