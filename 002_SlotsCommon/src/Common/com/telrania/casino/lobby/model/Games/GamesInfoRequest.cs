/*
 * Request for the games list, sending the client version string.
 */
using FluorineFx.Mapping;

using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.messages.request.GameVersionsRequest")]
	public class GamesInfoRequest : ApiRequest
	{
		public string clientVersion { get; set; }
	}
}
