/*
 * A crafting state snapshot. Stages hold categories, exposed as Trucks; categories hold craft
 * items; and craft items list resources with available and necessary counts. A special craft, a
 * ready-to-craft count, an optional expiry and a tip jar state sit alongside. Only TipJarState and
 * JarState have logic. TipJarState stamps an expiration date when its remaining time is set and
 * finds the jar in progress. JarState parses its status string and stores rewards through a setter
 * that replaces null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API.Model.Reward;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.API.Model.Crafting
{
    public class CraftingDataResponse
    {
        public long FeatureRewardId { get; set; }
        public bool FeatureCompleted { get; set; }
        public IList<CraftStage> Stages { get; set; }
        public CraftItem SpecialCraft { get; set; }
        public int ReadyToCraftCount { get; set; }
        /// <summary>
        /// Nullable, so a missing expiry can be told apart from 0.
        /// </summary>
        public long? ExpirationMillis { get; set; }
        public TipJarState TipJarState { get; set; }
        public long AlbumId { get; set; }
    }

    public class TipJarState
    {
        public long RemainingTimeMillis
        {
            get => remainingTimeMillis;
            // Setting this also fixes ExpirationDate as UtcNow plus the given milliseconds, taken
            // at assignment time; for example, 90000 set at 12:00:00 UTC gives 12:01:30. Reading
            // ExpirationDate later does not refresh it, and assigning ExpirationDate directly
            // leaves this value unchanged. A value that pushes the date past DateTime's range
            // makes AddMilliseconds throw ArgumentOutOfRangeException.
            set
            {
                remainingTimeMillis = value;
                ExpirationDate = DateTime.UtcNow.AddMilliseconds(remainingTimeMillis);
            }
        }

        public DateTime ExpirationDate { get; set; }

        public IList<OrderedDish> OrderedDishes { get; set; }

        public List<JarState> JarStates
        {
            get;
            set;
        }
        public bool AllJarsFilled { get; set; }

        /// <summary>
        /// Returns the first jar whose parsed status is InProgress. It returns null when JarStates
        /// is null, empty or has no such jar. Each read parses statuses again, stopping at the
        /// first match.
        /// </summary>
        public JarState StateInProgress => JarStates?.FirstOrDefault(x => x.ProgressStatus == JarStatusEnum.InProgress);

        /// <summary>
        /// The backing field written by the RemainingTimeMillis setter.
        /// </summary>
        private long remainingTimeMillis;
    }

    public class OrderedDish
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public long Tip { get; set; }
    }
    
    public class CraftStage
    {
        public int StageId { get; set; }
        public int StageOrder { get; set; }
        public float StageProgress { get; set; }
        public long StageRewardId { get; set; }
        public bool IsLocked { get; set; }
        public IList<Category> Trucks { get; set; }
    }

    public class Category
    {
        public int CategoryId { get; set; }
        public string CategoryKey { get; set; }
        public string CategoryName { get; set; }
        public float CategoryProgress { get; set; }
        public IList<CraftItem> CraftItems { get; set; }
    }

    public class JarState
    {
        public int Id { get; set; }
        public long Capacity { get; set; }
        public long Progress { get; set; }
        public string JarStatus { get; set; }
        public List<BenefitInfo> ExtraRewards { get; set; }
        /// <summary>
        /// The private setter means JarRewards changes only through SetSkuRewards, and it stays
        /// null until that method is called.
        /// </summary>
        public SkuRewards JarRewards { get; private set; }

        public void SetSkuRewards(SkuRewards skuRewards)
        {
            // A null argument is stored as SkuRewards.Empty instead of null.
            JarRewards = skuRewards ?? SkuRewards.Empty;
        }

        /// <summary>
        /// Parses JarStatus with the ParseValuedEnum extension, passing NotStarted as its second
        /// argument. It runs on every read and is not cached.
        /// </summary>
        public JarStatusEnum ProgressStatus => JarStatus.ParseValuedEnum(JarStatusEnum.NotStarted);
    }

    public class CraftItem
    {
        public int CraftId { get; set; }
        public string CraftKey { get; set; }
        public string CraftName { get; set; }
        public float CraftProgress { get; set; }
        public long IndividualRewardId { get; set; }
        public bool IsCompleted { get; set; }
        public IList<ResourceItem> Resources { get; set; }
        public long ExpireIn { get; set; }
    }

    public class ResourceItem
    {
        public int ResourceId { get; set; }
        public string ResourceKey { get; set; }
        public string ResourceName { get; set; }
        public int Rarity { get; set; }
        public int AvailableCount { get; set; }
        /// <summary>
        /// Two separate counts; nothing here compares available with necessary.
        /// </summary>
        public int NecessaryCount { get; set; }
        public bool IsSpecial { get; set; }
        public bool IsLocked { get; set; }
    }
}
