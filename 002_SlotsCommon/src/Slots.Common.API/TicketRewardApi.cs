/*
 * Client that fetches the user's ticket reward package with an authenticated GET to a cached
 * address on the ticket reward service.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.API.Model.TicketReward;

namespace Slots.Common.API
{
    public class TicketRewardApi : AuthenticatedApi, ITicketRewardApi
    {
	    private readonly RpcAddress _getTicketPackage;

	    public TicketRewardApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.TicketReward)) {
			_getTicketPackage = CreateAddressGet("ticketPackage");
		}

	    /// <summary>
	    /// The request holds only the session's user and session IDs, filled by the parameterless
	    /// builder.
	    /// </summary>
	    public Task<TicketRewardPackageResponse> GetTicketPackageAsync() {
		    return RequestConveyor.MakeRequestAsync<TicketRewardPackageResponse>(_getTicketPackage, CreateAuthenticatedRequest);
	    }
    }
}
