/*
 * Client that starts a challenge on the liberty server by posting a bare authenticated request to
 * a fixed, cached address.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class ChaseApi : AuthenticatedApi, IChaseApi
    {
        private readonly RpcAddress _createAddress;

        public ChaseApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, 
            requestConveyor, new EmptyServerCommunicator(ServerType.Liberty))
        {
            _createAddress = CreateAddressPost("challenge/liberty");
        }

        public Task CreateChallengeAsync()
        { 
            // The reply is typed as object and the method returns a plain Task, so callers only
            // learn whether the request finished or failed.
            return RequestConveyor.MakeRequestAsync<object>(_createAddress, CreateAuthenticatedRequest);
        }
    }
}
