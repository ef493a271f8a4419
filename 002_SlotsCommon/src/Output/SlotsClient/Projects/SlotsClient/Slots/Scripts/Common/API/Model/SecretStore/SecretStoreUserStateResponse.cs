/*
 * Secret store state: remaining milliseconds and a list of reward notifications, each mapping sku
 * ids to rewards.
 */
using System.Collections.Generic;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.SecretStore
{
    public class SecretStoreUserStateResponse
    {
        public long RemainingMillis { get; set; }

        public List<RewardNotification> RewardNotifications { get; set; }
    }

    public class RewardNotification
    {
        public long TransactionId { get; set; }
        
        /// <summary>
        /// Keyed by SkuId, so one notification holds at most one reward per sku.
        /// </summary>
        public Dictionary<SkuId, SecretStoreReward> Data { get; set; }
        
        public int Id { get; set; }
    }

    public class SecretStoreReward
    {
        public long Quantity { get; set; }

        public object AdditionalData { get; set; }
    }
}
