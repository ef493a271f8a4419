/*
 * Carries one jackpot amount, returned as the predicted reward of a scratch card.
 */
namespace Slots.Common.API.Model.ScratchService.DTO
{
    public class ScratchCardPredictedRewardResponse
    {
        public long JackpotAmount { get; set; }
    }
}
