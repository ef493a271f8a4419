/*
 * Returned by both balance calls in TicketsServiceApi: a ticket quantity and a total amount.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
    public class TicketsSummaryResponse
    {
        public long Quantity { get; set; }
        public long TotalAmount { get; set; }
    }
}
