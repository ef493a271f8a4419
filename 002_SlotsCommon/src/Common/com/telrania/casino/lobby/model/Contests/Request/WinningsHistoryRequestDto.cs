/*
 * Request for a user's winnings history over the given game types; userId is a double here, unlike
 * the long user ids of the other contest requests.
 */
using FluorineFx.Mapping;

using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Contests.Request
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.WinningsHistoryRequestDto")]
	public class WinningsHistoryRequestDto : ApiRequest
	{
		public double userId { get; set; }
		public long[] gameTypeIds { get; set; }
	}
}
