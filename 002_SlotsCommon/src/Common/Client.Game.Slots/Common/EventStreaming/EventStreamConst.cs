/*
 * Holds a single shared string constant, TechName, for event streaming code.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public static class EventStreamConst
    {
        public const string TechName = "CS";
    }
}
