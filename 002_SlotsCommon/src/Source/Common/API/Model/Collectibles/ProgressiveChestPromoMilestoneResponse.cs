/*
 * Wraps a promo milestone with available machine ids. An ACTIVE promo milestone overrides any
 * regular one.
 */
namespace Slots.Common.API.Model.Collectibles
{
    public class ProgressiveChestPromoMilestoneResponse
    {
        public long[] AvailableMachineIds { get; set; }
        
        public ProgressiveChestMilestoneResponse Milestone { get; set; }
    }
}
