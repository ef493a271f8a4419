/*
 * Request for the contest list for a user at a given level, over the game types listed in
 * gameTypeIds.
 */
using FluorineFx.Mapping;

using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Contests.Request
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.ContestsListRequestDto")]
	public class ContestsListRequestDto : ApiRequest
	{
		public int userLevel { get; set; }

		public long userId { get; set; }

		public long[] gameTypeIds { get; set; }
	}
}
