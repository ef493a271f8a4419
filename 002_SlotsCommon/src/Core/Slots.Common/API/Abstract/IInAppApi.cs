/*
 * Declares in-app message calls: fetching messages for an event type and value, and marking
 * messages viewed by their long ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.API.Abstract
{
    public interface IInAppApi
    {
        Task<IEnumerable<UserMessage>> GetEventsAsync(InAppEvents innAppEvent, string eventValue);

        Task PostViewedAsync(IEnumerable<long> ids);
    }
}
