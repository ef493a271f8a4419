/*
 * A user's deposit box state: coins held, cap and user id; it derives from BaseResponse yet is
 * nested in DepositBoxDataResponse.
 */
using FluorineFx.Mapping;

using Slots.Common.Network;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DepositBox
{
	[RpcObject("com.telrania.casino.dto.DepositBoxUserData")]
	public class DepositBoxData : BaseResponse
	{
		public double coins { get; set; }

		public double cap { get; set; }

		public long userId { get; set; }
	}
}
