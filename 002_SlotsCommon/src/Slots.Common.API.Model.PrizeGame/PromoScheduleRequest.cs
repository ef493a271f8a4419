namespace Slots.Common.API.Model.PrizeGame
{
    /// <summary>
    /// The user-state request of the promo schedule server: the promotion types asked, comma separated.
    /// </summary>
    public class PromoScheduleRequest
    {
        public string promoTypes;
    }
}
