/*
 * Star store state: the star balance, reward options that pair a bundle id with a star goal, card
 * multipliers, and purchase results that return the new star amount and a replacement reward
 * option.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles.StarStore
{
    public class StarStoreBalanceMessage
    {
        public long Balance { get; set; }
    }

    public class StarStoreInitInfo
    {
        public long StarsAmount { get; set; }
        public IList<StarStoreItem> RewardOptions { get; set; }
        public Dictionary<int, int> CardMultipliers { get; set; }
        public int ReCompletionBundleId { get; set; }
    }

    public class StarStoreItem
    {
        public long BundleId { get; set; }
        public long StarsGoal { get; set; }
        /// <summary>
        /// Write-only. Setting it turns a millisecond count into an absolute EndDate from the
        /// current UTC clock, so EndDate depends on when the setter runs: 60000 set at 12:00:00 UTC
        /// gives 12:01:00. There is no getter, so the value cannot be read back.
        /// </summary>
        public long CoolDownTime
        {
            set => EndDate = DateTime.UtcNow + TimeSpan.FromMilliseconds(value);
        }
        public DateTime EndDate { get; private set; }
    }

    public class StarStorePurchaseResponse
    {
        public long StarsAmount { get; set; }
        public int BonusId { get; set; }
        public StarStoreItem NewRewardOption { get; set; }
    }
}
