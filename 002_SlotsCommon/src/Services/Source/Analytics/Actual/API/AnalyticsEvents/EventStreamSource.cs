/*
 * Names where an event stream came from. None is 0, so it is also the default value.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public enum EventStreamSource
    {
        None,
        Server,
        IncludedInBuild,
        IncludedInBuildAsUserChoice,
    }
}
