/*
 * Request to create an event coupon for a game, a sub-game and a numeric event type.
 */
using FluorineFx.Mapping;

using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Gifts
{
	[RpcObject("com.telrania.casino.messages.request.CreateEventCouponRequest")]
	public class CreateEventCouponRequest : ApiRequest
	{
		public int gameId { get; set; }

		public int subGameId { get; set; }

		public int eventType { get; set; }
	}
}
