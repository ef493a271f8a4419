/*
 * Keeps the given sequence as is, without copying. A lazy query is re-run on each enumeration.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.Events.InAppEvents
{
    public class JourneyLoginInAppsEvent
    {
        public IEnumerable<UserMessage> LoginInApps { get; }

        public JourneyLoginInAppsEvent(IEnumerable<UserMessage> loginInApps)
        {
            LoginInApps = loginInApps;
        }
    }
}
