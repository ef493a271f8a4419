/*
 * Games list reply holding the game types, each with its sub-games.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.messages.response.GamesInfoMessage")]
	public class GetGamesInfoResponse : BaseResponse
	{
		public List<GameType> games { get; set; }
	}
}
