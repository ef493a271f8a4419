/*
 * Client for the feature map service. It reads the user's map state from a cached GET address and
 * posts a notification for a single map.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.API.Model.FeatureMap;

namespace Slots.Common.API
{
    public class FeatureMapApi : AuthenticatedApi, IFeatureMapApi
    {
        private readonly RpcAddress _stateRpcAddress;

        public FeatureMapApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) 
            : base(gameSession, requestConveyor,  new EmptyServerCommunicator(ServerType.FeatureMap)) {
            _stateRpcAddress = CreateAddressGet("state");
        }

        public Task<FeatureMapResponse> GetState()
        {
            return RequestConveyor.MakeRequestAsync<FeatureMapResponse>(_stateRpcAddress, CreateAuthenticatedRequest);
        }

        public Task<object> Notify(long mapId)
        {
            // The address is created on each call because it embeds mapId; for example, mapId 5
            // posts to "state/notify/5". The reply is returned as an untyped object.
            return RequestConveyor.MakeRequestAsync<object>(CreateAddressPost($"state/notify/{mapId}"), CreateAuthenticatedRequest);
        }
    }
}
