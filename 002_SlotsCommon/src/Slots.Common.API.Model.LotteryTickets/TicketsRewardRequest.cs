/*
 * Authenticated request; TicketsServiceApi fills packageIds with ids joined by commas.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
    public class TicketsRewardRequest : AuthenticatedRequest
    {
        public string packageIds;
    }
}
