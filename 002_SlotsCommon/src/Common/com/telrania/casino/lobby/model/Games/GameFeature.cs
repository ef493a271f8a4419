/*
 * Base for Bet, BetMultiplier and Line: an id, a level id and a double value.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.common.messages.helpers.GameFeature")]
	public class GameFeature
	{
		public int id { get; set; }

		public int levelId { get; set; }

		public double value { get; set; }
	}
}
