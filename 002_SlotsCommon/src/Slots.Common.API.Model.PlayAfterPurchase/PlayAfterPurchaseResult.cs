namespace Slots.Common.API.Model.PlayAfterPurchase
{
    /// <summary>
    /// What a play-after-purchase reward gave (the reward result type of SkuId.PlayAfterPurchase).
    /// </summary>
    public class PlayAfterPurchaseResult
    {
    }
}
