/*
 * Identifies a mission to skip by game type, location, board and mission id.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeSkipMissionRequest
    {
        public string gameType;
        public int locationId;
        public int boardId;
        public int missionId;
    }
}
