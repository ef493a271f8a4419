/*
 * Holds an achievement progress value and a count of events.
 */
namespace Slots.Common.API.Model.XBlast.Messaging
{
    public class AchivementsUserState
    {
        public double Progress { get; set; }

        public long EventsCount { get; set; }
    }
}
