namespace Slots.Common.API.Model.PrizeGame
{
    /// <summary>
    /// The promo schedule server's answer about the user's state in the asked promotions
    /// (IPromoScheduleApi.GetPromoScheduleStatus, UpdatePromotionsScheduleStatus).
    /// </summary>
    public class PromoScheduleResponse
    {
    }
}
