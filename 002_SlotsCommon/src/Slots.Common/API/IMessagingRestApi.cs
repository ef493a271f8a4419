/*
 * Async contract with one parameterless call that fetches REST messages as a DTO.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.MessagingRest;

namespace Slots.Common.API
{
    public interface IMessagingRestApi
    {
        Task<RestMessagesDto> GetRestMessages();
    }
}
