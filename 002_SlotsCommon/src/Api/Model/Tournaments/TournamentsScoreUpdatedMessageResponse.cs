/*
 * Score change for a run and contest with previous and new score; Rank is nullable and may be
 * absent.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsScoreUpdatedMessageResponse
    {
        public long PrevScore { get; set; }
        public long Score { get; set; }
        public int? Rank { get; set; }
        public int ContestId { get; set; }
        public string RunId { get; set; }
    }
}
