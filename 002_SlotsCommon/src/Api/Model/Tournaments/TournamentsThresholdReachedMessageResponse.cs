/*
 * Message identifying a run, contest and slice by their ids.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsThresholdReachedMessageResponse
    {
        public string RunId { get; set; }
        public int ContestId { get; set; }
        public int SliceId { get; set; }
    }
}
