/*
 * One contest list entry: status, type, sub-contest id, player counts, game type and sub-types,
 * level range, duration, jackpot and name.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.ContestListEntityDto")]
	public class ContestListEntityDto
	{
		/// <summary>
		/// Running takes the next value after Closed, 1.
		/// </summary>
		public enum ContestStatus
		{
			Closed = 0,
			Running
		}

		/// <summary>
		/// Type numbers are fixed explicitly from 0 to 3.
		/// </summary>
		public enum ContestType
		{
			HallOfFame = 0,
			Daily = 1,
			Weekly = 2,
			GeneralContests = 3
		}

		/// <summary>
		/// ttf is a double here, while ClientContestInfoDto.ttf is a long.
		/// </summary>
		public double ttf { get; set; }

		public ContestStatus status { get; set; }

		public ContestType type { get; set; }

		public int subContestId { get; set; }

		public long totalPlayersCount { get; set; }

		public long passedEligibilityThreshold { get; set; }

		public List<int> gameSubtypeId { get; set; }

		public long gameTypeId { get; set; }

		public long duration { get; set; }

		public double jackpot { get; set; }

		public long fromLevel { get; set; }

		public long toLevel { get; set; }

		public string name { get; set; }
	}
}
