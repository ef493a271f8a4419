/*
 * Exposes current messages and removed ids through read-only wrappers. The wrappers view the
 * caller's lists without copying, so later edits to those lists show through. A null list throws.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.Events.InAppEvents
{
    public class InAppWidgetUpdatedEvent
    {
        public IReadOnlyList<UserMessage> InApps { get; }
        public IReadOnlyList<long> RemovedInApps { get; }

        public InAppWidgetUpdatedEvent(List<UserMessage> inApps, IList<long> removedInApps)
        {
            InApps = new ReadOnlyCollection<UserMessage>(inApps);
            RemovedInApps = new ReadOnlyCollection<long>(removedInApps);
        }
    }
}
