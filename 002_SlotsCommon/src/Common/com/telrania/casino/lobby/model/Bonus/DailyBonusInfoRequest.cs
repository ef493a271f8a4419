/*
 * Request for daily bonus information for a game type; it uses the same remote name as
 * CollectDailyBonusRequest but carries only gameTypeName.
 */
using FluorineFx.Mapping;

using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.casino.messages.request.DailyBonusRequest")]
	public class DailyBonusInfoRequest : ApiRequest
	{
		public string gameTypeName { get; set; }

		public DailyBonusInfoRequest()
		{
		}
	}
}
