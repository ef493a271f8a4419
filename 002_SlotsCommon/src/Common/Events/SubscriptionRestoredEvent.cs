/*
 * Carries reward bundles keyed by SkuId. The caller's dictionary is kept by reference, so the
 * caller and every handler share one mutable map.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Payments;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Events
{
    public class SubscriptionRestoredEvent
    {
        public Dictionary<SkuId, BundleDetails> RewardBundles { get; }

        public SubscriptionRestoredEvent(Dictionary<SkuId, BundleDetails> rewardBundles)
        {
            RewardBundles = rewardBundles;
        }
    }
}
