namespace Slots.Common.API.Model.Promotions
{
    /// <summary>
    /// One promotion of the list that the casino server's indicators answer (IPromotionApi.GetPromotions).
    /// </summary>
    public class PromotionDto
    {
    }
}
