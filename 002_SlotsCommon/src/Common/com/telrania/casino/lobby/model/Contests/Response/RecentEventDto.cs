/*
 * One recent contest event: game type and sub-types, rank against total players, achievement,
 * prize, duration, time to finish, closed flag, instance id and sort threshold.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.RecentEventDto")]
	public class RecentEventDto
	{
		public long gameTypeId { get; set; }

		public int rank { get; set; }

		public long duration { get; set; }

		public double achievement { get; set; }

		public long totalPlayers { get; set; }

		public double prize { get; set; }

		public bool closed { get; set; }

		public long timeToFinish { get; set; }

		public List<int> gameSubtypeId { get; set; }

		public long contestInstanceId { get; set; }

		public double sortThreshold { get; set; }
	}
}
