/*
 * Request to collect the daily bonus, optionally recalculated with a count of invited friends.
 */
using FluorineFx.Mapping;

using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.casino.messages.request.DailyBonusRequest")]
	public class CollectDailyBonusRequest : ApiRequest
	{
		/// <summary>
		/// Starts with no game type name; the flag and friend count keep their defaults of false
		/// and 0.
		/// </summary>
		public CollectDailyBonusRequest()
		{
			gameTypeName = null;
		}

		public string gameTypeName { get; set; }

		public bool recalculateWithFriends { get; set; }

		public int invitedFriends { get; set; }
	}
}
