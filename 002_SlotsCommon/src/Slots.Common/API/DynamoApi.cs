/*
 * Posts a link id to the Dynamo server's "user/identify" endpoint through the session-checked
 * conveyor, wrapped in a DynamoIdentifyRequest.
 */
using ApiCommunication.Network;
using PlaytikaHttp.Query;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Dynamo;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class DynamoApi: ApiBaseWithSessionCheck, IDynamoApi
    {
        private readonly RpcAddress _identifyAddress;

        public DynamoApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.Dynamo))
        {
            _identifyAddress = CreateAddressPost("user/identify");
        }

        /// <summary>
        /// The response is read as object and not exposed, so callers can only await completion or
        /// observe failure.
        /// </summary>
        public Task IdentifyAsync(string linkId)
        {
            return RequestConveyor.MakeRequestAsync<object>(_identifyAddress, () =>
            {
                return new DynamoIdentifyRequest(linkId);
            });
        }
    }
}
