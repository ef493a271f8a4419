/*
 * Names the board to spin on by game type, location and board id.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeSpinRequest
    {
        public string gameType;
        
        public int locationId;
        
        public int boardId;
    }
}
