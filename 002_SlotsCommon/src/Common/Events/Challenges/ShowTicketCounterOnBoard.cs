/*
 * A data-free marker event; receiving it is the only signal.
 */
namespace Slots.Common.Events.Challenges
{
    public class ShowTicketCounterOnBoard
    {
    }
}
