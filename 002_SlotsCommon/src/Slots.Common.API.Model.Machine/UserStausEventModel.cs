/*
 * Holds one shared EventAggregator tagged "UserStatusEvent", created once when the class is first
 * used.
 */
namespace Slots.Common.API.Model.Machine
{
    public static class UserStausEventModel
    {
        public static readonly EventAggregator Aggregator = new EventAggregator {Tag = "UserStatusEvent"};
    }
}
