/*
 * Contest detail payload: contest info, the user's own entry, high scores, the users before and
 * after, and the prize distribution indexed by rank.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.Contests
{
    public class ContestInfoResponse
    {
        public ClientContestInfo ClientContestInfoDto { get; set; }
        public UserInfo UserInfoDto { get; set; }
        public List<UserInfo> HighScores { get; set; }
        public List<double> PrizesDistribution { get; set; }
        public List<UserInfo> NextUsers { get; set; }
        public List<UserInfo> PrevUsers { get; set; }
        /// <summary>
        /// Uses rank as a zero-based index and returns 0 when PrizesDistribution is null or rank
        /// falls outside 0 to Count-1; with three entries, rank 0 gives the first prize and rank 3
        /// or -1 gives 0.
        /// </summary>
        public double GetPrize(int rank)
        {
            if (PrizesDistribution == null || rank >= PrizesDistribution.Count || rank < 0)
            {
                return 0;
            }

            return PrizesDistribution[rank];
        }
    }
}
