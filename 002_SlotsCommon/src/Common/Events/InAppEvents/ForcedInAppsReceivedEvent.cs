/*
 * Copies the incoming messages into a list at construction and exposes it read-only. Later edits
 * to the source do not show, and null input throws.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.Events.InAppEvents
{
    public class ForcedInAppsReceivedEvent
    {
        public ForcedInAppsReceivedEvent(IEnumerable<UserMessage> inApps)
        {
            InApps = new ReadOnlyCollection<UserMessage>(inApps.ToList());
        }

        public IReadOnlyCollection<UserMessage> InApps { get; }
    }
}
