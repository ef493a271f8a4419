/*
 * Client for trail progress. The constructor builds one address, and the single method fetches
 * every progress entry with an authenticated request.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Trail;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class TrailGameProgressApi : AuthenticatedApi
    {
        private readonly RpcAddress _getProgressesInfo;

        public TrailGameProgressApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor)
            : base(gameSession, requestConveyor, new BaseServerCommunicator(ServerType.TrailProgress))
        {
            _getProgressesInfo = CreateAddressGet("getProgresses");
        }

        public async Task<GetTrailProgressInfoResponse> GetTrailProgressInfo()
        {
            // Unlike the tickets and trail game clients, this one awaits the conveyor. An
            // exception thrown while starting the request therefore surfaces through the returned
            // task, not from the call itself.
            return await RequestConveyor.MakeRequestAsync<GetTrailProgressInfoResponse>(
                _getProgressesInfo, CreateAuthenticatedRequest, null, Communication.FormContentType);
        }
    }
}
