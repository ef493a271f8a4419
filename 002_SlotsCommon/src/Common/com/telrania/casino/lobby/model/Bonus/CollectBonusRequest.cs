/*
 * Request to collect one bonus for a user, named by id and type; bonusId is a long here while
 * Bonus.bonusId is an int.
 */
using FluorineFx.Mapping;

using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.clientapi.services.bonusmodule.contract.requests.CollectBonusRequest")]
	public class CollectBonusRequest : ApiRequest
	{
		public long userId { get; set; }

		public long bonusId { get; set; }

		public string bonusType { get; set; }
	}
}
