/*
 * Reply to creating a bonus, carrying the created Bonus record.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.Lobby.Model.Bonus;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.clientapi.services.bonusmodule.contract.responses.CreateBonusResponse")]
	public class CreateBonusResponse : BaseResponse
	{
		public Bonus bonus { get; set; }
	}
}
