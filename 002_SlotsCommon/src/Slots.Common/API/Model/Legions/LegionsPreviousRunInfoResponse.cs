/*
 * Previous-run record with the cycle and run ids, the run score and a total score.
 */
namespace Slots.Common.API.Model.Legions
{
    public class LegionsPreviousRunInfoResponse
    {
        public string CycleId { get; set; }
        public string RunId { get; set; }
        public long Score { get; set; }
        public long TotalScore { get; set; }
    }
}
