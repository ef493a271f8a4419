/*
 * Holds only a user id, and no other data travels with this model.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
    public class TicketsMergedModel
    {
        public long UserId { get; set; }
    }
}
