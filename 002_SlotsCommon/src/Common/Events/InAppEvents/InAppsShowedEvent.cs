/*
 * Ids arrive as params, so callers may pass single ids or an array. Any array passed in is
 * wrapped, not copied.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Slots.Common.Events.InAppEvents
{
    public class InAppsShowedEvent
    {
        public InAppsShowedEvent(params long[] ids)
        {
            Ids = new ReadOnlyCollection<long>(ids);
        }

        public IReadOnlyCollection<long> Ids { get; }
    }
}
