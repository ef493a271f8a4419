/*
 * Tube state built from a TubeInfoResponse; after construction, only Coins can change.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Pachinko
{
    public class TubeInfo
    {
        public int TubeId { get; }
        public long Coins { get; set; }
        public List<BenefitInfo> RewardInfo { get; }

        /// <summary>
        /// Copies TubeId and Coins and keeps the same BundleItems list object, so changes made
        /// through either reference show in both. A null argument throws NullReferenceException.
        /// </summary>
        public TubeInfo(TubeInfoResponse tubeInfoResponse)
        {
            TubeId = tubeInfoResponse.TubeId;
            Coins = tubeInfoResponse.Coins;
            RewardInfo = tubeInfoResponse.BundleItems;
        }
    }
}
