/*
 * Client for the energy boost service with two cached GET addresses. One returns the user's boost
 * multipliers and the other returns boost duration data looked up by package ID.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.API.Model.BoostMode;

namespace Slots.Common.API
{
	public class EnergyBoostApi : AuthenticatedApi, IEnergyBoostApi
	{
		private readonly RpcAddress _getBoostMultipliers; // user's multipliers
		private readonly RpcAddress _getPackagesInfo; // codes and durations

        public EnergyBoostApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.EnergyBoost))
        {
	        _getBoostMultipliers = CreateAddressGet("user-multipliers");
	        _getPackagesInfo = CreateAddressGet("boost-duration-rewards");
        }

	    public Task<IList<BoostDuration>> GetBoostDurationInfo(IEnumerable<long> packageIds)
	    {
		    // packageIds is captured and joined only when the conveyor invokes the factory. For
		    // example, IDs 3 and 7 are sent as "3,7" in boostDurationIds.
		    return RequestConveyor.MakeRequestAsync<IList<BoostDuration>>(_getPackagesInfo, 
                () => CreateAuthenticatedRequest<BoostDurationRequest>(request => request.boostDurationIds = string.Join(",", packageIds)));
	    }

        public Task<EnergyBoostResponse> GetEnergyBoostInfo() {
			// Passes the parameterless builder, so only the session fields are sent.
			return RequestConveyor.MakeRequestAsync<EnergyBoostResponse>(_getBoostMultipliers, CreateAuthenticatedRequest);
		}       
	}
}
