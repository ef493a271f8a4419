/*
 * Request for one contest's details, whose constructor fills the user and game ids plus default
 * options for what the reply should include.
 */
using FluorineFx.Mapping;

using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Contests.Request
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.ContestsInfoRequestDto")]
	public class ContestsInfoRequestDto : ApiRequest
	{
		/// <summary>
		/// userDbId is stored as userId. Every include and show flag starts true, highScoresLimit
		/// starts at 3 and nextUsersLimit at 2; all properties have public setters, so callers can
		/// change any of these after construction.
		/// </summary>
		public ContestsInfoRequestDto(long userDbId, long gameTypeId, long gameSubTypeId, int contestInstanceId, int userLevel)
		{
            userId = userDbId;
            this.gameSubTypeId = gameSubTypeId;
            this.contestInstanceId = contestInstanceId;
            this.gameTypeId = gameTypeId;

            includePrizesDistribution = true;
            includeTargetScores = true;
            showContestInfo = true;
            showOtherContests = true;
            highScoresLimit = 3;
            this.userLevel = userLevel;
            nextUsersLimit = 2;
        }

		public long gameTypeId { get; set; }

		public long gameSubTypeId { get; set; }

		public int contestInstanceId { get; set; }

		public int userLevel { get; set; }

		public long userId { get; set; }

		public bool showContestInfo { get; set; }

		public int highScoresLimit { get; set; }

		public int nextUsersLimit { get; set; }

		public bool showOtherContests { get; set; }

		public bool includePrizesDistribution { get; set; }

		public bool includeTargetScores { get; set; }
	}
}
