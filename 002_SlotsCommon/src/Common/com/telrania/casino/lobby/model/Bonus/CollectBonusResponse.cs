/*
 * Reply to a bonus collection: the user's resulting balance, the collected bonus's id, type,
 * details and value, and a status string for the operation.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.API.Model.Bonus;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.clientapi.services.bonusmodule.contract.responses.CollectBonusResponse")]
	public class CollectBonusResponse : BaseResponse
	{
		public long balance { get; set; }

		public int bonusId { get; set; }

		public string bonusType { get; set; }

		public BonusInfo bonusInfo { get; set; }

		public long bonusValue { get; set; }

		public string bonusOperationStatus { get; set; }
	}
}
