/*
 * Raises an application event asynchronously and returns flags for what it caused, such as a
 * personal offer being displayed.
 */
using System.Threading.Tasks;

namespace Slots.Common.ApplicationEventsAggregator
{
    public interface IApplicationEventsAggregator
    {
        Task<EventResultFlags> RaiseEvent(ApplicationEventType applicationEventType);
    }
}
