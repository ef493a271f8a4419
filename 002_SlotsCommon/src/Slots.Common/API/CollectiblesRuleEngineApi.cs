/*
 * Reads power chase settings and state from the collectibles rule engine server and upgrades a
 * card, all through the session-checked conveyor with empty request bodies.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.CollectiblesRuleEngine;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class CollectiblesRuleEngineApi : ApiBaseWithSessionCheck, ICollectiblesRuleEngineApi
	{
		private readonly RpcAddress _powerChaseConfig;
		private readonly RpcAddress _powerChaseState;
		private RpcAddress _powerChaseUpgradeCard;

		public CollectiblesRuleEngineApi(IRequestConveyorWithSessionCheck requestConveyor) : base(
			requestConveyor, new EmptyServerCommunicator(ServerType.CollectiblesRuleEngine))
		{
			_powerChaseConfig = CreateAddressGet("settings/power-chase");
			_powerChaseState = CreateAddressGet("state/power-chase");
		}

		public Task<PowerChaseConfigResponse> GetPowerChaseConfigAsync()
		{
			return RequestConveyor.MakeRequestAsync<PowerChaseConfigResponse>(_powerChaseConfig, () => new {});
		}

		public Task<PowerChaseStateResponse> GetPowerChaseStateAsync()
		{
			return RequestConveyor.MakeRequestAsync<PowerChaseStateResponse>(_powerChaseState, () => new {});
		}

		public Task<PowerChaseState> UpgradePowerChaseCardAsync(int cardId)
		{
			// The card id is part of the path, so the address is rebuilt and the field replaced on
			// every call. Card 12 posts to state/power-chase/12/upgrade, and the reply is read as
			// a single PowerChaseState rather than the state response type.
			_powerChaseUpgradeCard = CreateAddressPost($"state/power-chase/{cardId}/upgrade").WithExpectNullData();
			return RequestConveyor.MakeRequestAsync<PowerChaseState>(_powerChaseUpgradeCard, () => new {});
		}
	}
}
