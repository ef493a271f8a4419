/*
 * One chest milestone. Its MilestoneStatus is compared with ACTIVE and COMPLETED, and Index
 * selects the last milestone once all are completed.
 */
namespace Slots.Common.API.Model.Collectibles
{
    public class ProgressiveChestMilestoneResponse
    {
        public string MilestoneStatus { get; set; }
        public long BundleId { get; set; }
        public long Progress { get; set; }
        public long Target { get; set; }
        public string ImageUrl { get; set; }
        public int Rareness { get; set; }
        public int MinCount { get; set; }
        public int TotalCount { get; set; }
        public int Index { get; set; }
    }
}
