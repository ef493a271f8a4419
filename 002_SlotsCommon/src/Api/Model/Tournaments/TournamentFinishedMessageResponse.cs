/*
 * Tournament end result: score, rank, contest id, run id and whether a reward exists.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentFinishedMessageResponse
    {
        public long Score { get; set; }
        public int Rank { get; set; }
        public int ContestId { get; set; }
        public string RunId { get; set; }
        public bool HasReward { get; set; }
    }
}
