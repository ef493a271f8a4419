/*
 * Client for the auto-collect service. The constructor builds a status address and an activate
 * address once. Each method then sends an authenticated request to one of them through the shared
 * request conveyor, with form content type.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.AutoCollect;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API.Model
{
    public class AutoCollectApi : AuthenticatedApi
    {
        private readonly RpcAddress _statusAddressGet;
        private readonly RpcAddress _activateAddressPost;
        
        public AutoCollectApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) 
            : base(gameSession, requestConveyor, new BaseServerCommunicator(ServerType.AutoCollect))
        {
            _statusAddressGet = CreateAddressGet("status");
            _activateAddressPost = CreateAddressPost("activate");
        }

        public Task<AutoCollectStatusResponse> GetStatusAsync()
        {
            // CreateAuthenticatedRequest is passed as a factory, so the request object is built
            // only when the conveyor invokes it, not here.
            return RequestConveyor.MakeRequestAsync<AutoCollectStatusResponse>(
                _statusAddressGet, CreateAuthenticatedRequest, null, Communication.FormContentType);
        }
        
        /// <summary>
        /// Returns a plain Task, so callers learn only whether the call completed or failed, even
        /// though the conveyor is asked for an AutoCollectActivateResponse.
        /// </summary>
        public Task ActivateAsync()
        {
            return RequestConveyor.MakeRequestAsync<AutoCollectActivateResponse>(
                _activateAddressPost, CreateAuthenticatedRequest, null, Communication.FormContentType);
        }
    }
}
