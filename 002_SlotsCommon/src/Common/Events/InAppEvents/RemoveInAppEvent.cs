/*
 * Copies the ids of in-app messages into a read-only list at construction. A null sequence throws.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Slots.Common.Events.InAppEvents
{
    public class RemoveInAppEvent
    {
        public RemoveInAppEvent(IEnumerable<long> inApps)
        {
            InApps = new ReadOnlyCollection<long>(inApps.ToList());
        }

        public IReadOnlyCollection<long> InApps { get; }
    }
}
