/*
 * Request carrying only a user id, for that user's recently played contest data.
 */
using FluorineFx.Mapping;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Contests.Request
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.RecentlyPlayedRequestDto")]
	public class RecentlyPlayedRequestDto : ApiRequest
	{
		public long userId { get; set; }
	}
}
