/*
 * Start and end timestamps for the ticket timer, either of which may be null.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
    public class TicketsTimerResponse
    {
        public long? StartTs { get; set; }
        public long? EndTs { get; set; }
    }
}
