/*
 * Builds the contest DTO requests: contest list, recently played contests, winnings history and
 * contest info.
 */
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Contests.Request;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
		/// <summary>
		/// Because gameTypeIds is params, calling with no ids sends an empty array rather than
		/// null.
		/// </summary>
		public ContestsListRequestDto GetContestList(long userId, int level, params long[] gameTypeIds)
        {
            return new ContestsListRequestDto
            {
                userLevel = level,
                userId = userId,
                gameTypeIds = gameTypeIds
            };
        }

        public RecentlyPlayedRequestDto GetRecentContests(long userId)
        {
            return new RecentlyPlayedRequestDto
            {
                userId = userId
            };
        }

        /// <summary>
        /// Same params rule: no ids gives an empty array.
        /// </summary>
        public WinningsHistoryRequestDto GetWiningsHistory(long userId, params long[] gameTypeIds)
        {
            return new WinningsHistoryRequestDto
            {
                userId = userId,
                gameTypeIds = gameTypeIds
            };
        }

        /// <summary>
        /// This DTO takes its values through its constructor, in the order of the parameters.
        /// </summary>
        public ContestsInfoRequestDto GetContestsInfo(long userDbId, long gameTypeId, long gameSubTypeId, int contestInstanceId, int userLevel)
        {
            return new ContestsInfoRequestDto(userDbId, gameTypeId, gameSubTypeId, contestInstanceId, userLevel);
        }
	}
}
