/*
 * Request parameters for contest details: game type, subtype and instance ids, user level, high
 * score and next user limits, and flags choosing which extra sections to include.
 */
namespace Slots.Common.API.Model.Contests
{
    public class ContestsInfoRequest
    {
        public long gameTypeId;
        public long gameSubTypeId;
        public int contestInstanceId;
        public int userLevel;
        public bool showContestInfo;
        public int highScoresLimit;
        public int nextUsersLimit;
        public bool showOtherContests;
        public bool includePrizesDistribution;
        public bool includeTargetScores;
    }
}
