/*
 * GameFeature subtype for bets, adding nothing beyond its own remote name.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.videoslots.messages.Bet")]
	public class Bet : GameFeature
	{
	}
}
