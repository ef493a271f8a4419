/*
 * Event carrying an average bet value; the respin end worker sends zero to reset it.
 */
namespace TelmeRia.Slot.Slot.Slot382.Events
{
    public class Slot382AverageBetUpdateEvent
    {
        public long AverageBet { get; }

        public Slot382AverageBetUpdateEvent(long averageBet)
        {
            AverageBet = averageBet;
        }
    }
}
