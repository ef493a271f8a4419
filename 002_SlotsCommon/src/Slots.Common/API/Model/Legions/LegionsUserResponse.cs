/*
 * The user's board id, whether final results were seen, the position and the score.
 */
namespace Slots.Common.API.Model.Legions
{
    public class LegionsUserResponse
    {
        public string BoardId { get; set; }
        public bool FinalResultsSeen { get; set; }
        public int Position { get; set; }
        public long Score { get; set; }
    }
}
