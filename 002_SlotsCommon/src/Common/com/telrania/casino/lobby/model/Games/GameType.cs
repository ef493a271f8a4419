/*
 * One game type with id, name, maintenance flag, experience multiplier and its list of GameSubType
 * entries.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.messages.helpers.GameType")]
	public class GameType
	{
		public long id { get; set; }

		public string name { get; set; }

		public bool maintenanceMode { get; set; }

		public double experienceMultiplier { get; set; }

		public List<GameSubType> subGames {get; set;}
	}
}
