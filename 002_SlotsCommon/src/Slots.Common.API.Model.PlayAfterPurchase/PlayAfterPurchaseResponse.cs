namespace Slots.Common.API.Model.PlayAfterPurchase
{
    /// <summary>
    /// The server's answer about the benefit of a recent purchase (IPlayAfterPurchaseApi.GetRecentlyPurchasedBenefit).
    /// </summary>
    public class PlayAfterPurchaseResponse
    {
    }
}
