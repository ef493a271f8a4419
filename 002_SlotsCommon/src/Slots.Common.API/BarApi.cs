/*
 * Client for the bar service. It reads a bar of a given type and creates a new one, and both
 * requests carry the session's user and session IDs.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.API.Model.Bar;

namespace Slots.Common.API
{
    public class BarApi : AuthenticatedApi, IBarApi
    {
        private readonly string _barAddress = "bar";

        public BarApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) 
            : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.Bar)) {
        }

        public Task<BarInfoResponse> GetBarInfoAsync(string barType)
        {
            // Built on each call because the path depends on barType. For barType "gold" the GET
            // goes to "bar/gold" with an authenticated request.
            var address = CreateAddressGet(_barAddress + "/" + barType);
            return RequestConveyor.MakeRequestAsync<BarInfoResponse>(address, CreateAuthenticatedRequest);
        }

        public Task<BarInfoResponse> CreateBarAsync(string barType)
        {
            // Creation posts to the bare "bar/" path and carries the type in the request content
            // instead of the URL.
            RpcAddress address = CreateAddressPost(_barAddress + "/");
            return RequestConveyor.MakeRequestAsync<BarInfoResponse>(address, () => CreateAuthenticatedRequest<CreateBarRequest>(x=>x.type = barType));
        }
    }
}
