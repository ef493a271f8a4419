/*
 * Details for one contest: its summary, the user's own entry, high scores, the users just before
 * and after, and a prize list indexed by rank.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;

using Slots.Common.Lobby.Model.Contests.Response;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.ContestInfoResponseDto")]
	public class ContestInfoResponseDto
	{
		public ClientContestInfoDto clientContestInfoDto { get; set; }

		public UserInfoDto userInfoDto { get; set; }

		public List<UserInfoDto> highScores { get; set; }

		public List<double> prizesDistribution { get; set; }

		public List<UserInfoDto> nextUsers { get; set; }

		public List<UserInfoDto> prevUsers { get; set; }

		/// <summary>
		/// Reads prizesDistribution as a zero-based table and returns 0 for a null list or a rank
		/// outside it; with [100, 50, 25], rank 1 gives 50 while 3 or -1 give 0.
		/// </summary>
		public double GetPrize(int rank)
		{
			if (prizesDistribution == null || rank >= prizesDistribution.Count || rank < 0)
			{
				return 0;
			}
			return prizesDistribution[rank];
		}
	}
}
