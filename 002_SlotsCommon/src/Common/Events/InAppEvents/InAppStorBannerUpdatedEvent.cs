/*
 * Copies the given messages into a new list at construction, so later changes to the source are
 * not seen. A null sequence throws.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.Events.InAppEvents
{
    public class InAppStorBannerUpdatedEvent
    {
        public InAppStorBannerUpdatedEvent(IEnumerable<UserMessage> inApps)
        {
            InApps = inApps.ToList();
        }

        public IReadOnlyCollection<UserMessage> InApps { get; }
    }
}
