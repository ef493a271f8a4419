/*
 * Record of tickets spent: quantity, total amount and the user's id.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
    public class TicketsSpentModel
    {
        public long TicketQuantity { get; set; }
        public long TotalAmount { get; set; }
        public long UserId { get; set; }
    }
}
