/*
 * Sku data with a hit point id, remaining points and a FinishInfo holding coins, rewards and badge
 * URLs.
 */
using Slots.Common.API.Model.InfinityChallenge;

namespace Slots.Common.API.Model.SkuData
{
    public class ProgressReducerSkuData
    {
        public int HitPointId { get; set; }
        
        public int RemainingPoints { get; set; }
        
        public FinishInfo CompleteProgressInfo { get; set; }
    }
}
