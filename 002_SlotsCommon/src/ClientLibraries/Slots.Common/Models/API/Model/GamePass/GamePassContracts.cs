/*
 * Game pass state: the request names a game id and version, and the response gives the pass
 * duration in seconds plus subscription data; GamePassResponse inherits both and adds the game id.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.GamePass
{
    public class GamePassUserStateRequest
    {
        public string gameId;
        public string version;
    }

    public class GamePassUserStateResponse
	{
		public int PassDurationSeconds { get; set; }
		/// <summary>
		/// Can be nullable if no subscription
		/// </summary>
		public SubscriptionData SubscriptionData { get; set; }
	}

	public class GamePassResponse : GamePassUserStateResponse
	{
		public string GameId { get; set; }
	}

	public class SubscriptionData
	{
		public string Status { get; set; }
		public int MarketTypeId { get; set; }
		public string Platform { get; set; }
		public int ClientTypeId { get; set; }
	}
}
