/*
 * Ticket reward record: package type, ticket count, total amount and the receiving user's id.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
    public class TicketsRewardModel
    {
        public long PackageTypeId { get; set; }
        public long TicketQuantity { get; set; }
        public long TotalAmount { get; set; }
        public long UserId { get; set; }
    }
}
