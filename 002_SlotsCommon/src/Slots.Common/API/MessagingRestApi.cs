/*
 * Fetches messages from the messaging REST service through one POST address with a query string,
 * built once in the constructor and reused for every call.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.MessagingRest;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class MessagingRestApi : ApiBaseWithSessionCheck, IMessagingRestApi
    {
        private readonly RpcAddress _restMessagesRpc;

        public MessagingRestApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new BaseServerCommunicator(ServerType.MessagingRest))
        {
            // Built once here, so every GetRestMessages call shares this address instance.
            _restMessagesRpc = CreateAddressPostWithQueryString("messages");
        }

        public Task<RestMessagesDto> GetRestMessages()
        {
            // Sends an empty anonymous body with the form content type and no custom serializer.
            return RequestConveyor.MakeRequestAsync<RestMessagesDto>(_restMessagesRpc,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }
    }
}
