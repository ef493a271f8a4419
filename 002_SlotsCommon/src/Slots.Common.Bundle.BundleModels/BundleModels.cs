/*
 * Immutable bundle models plus the payload classes that a bundle SKU unit can carry. A BundleModel
 * holds an id, a name and an array of BundleSkuUnitModel. Each unit pairs an untyped Data payload
 * with its SkuId, which tells readers which SkuData class to cast Data to. The payload classes are
 * plain settable property bags, so the bundles service can fill them from JSON with ToObject.
 */
using Core.Utils;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Bundle.BundleModels
{
    public class BundleModel
    {
        public readonly long Id;
        public readonly string Name;
        public readonly BundleSkuUnitModel[] SkuUnits;

        public BundleModel(long id, string name, BundleSkuUnitModel[] skuUnits)
        {
            this.Id = id;
            this.Name = name;
            this.SkuUnits = skuUnits;
        }

        /// <summary>
        /// Shared sentinel with id 0, an empty name and zero SKU units, so callers can iterate
        /// SkuUnits without a null check.
        /// </summary>
        public static BundleModel Empty = new BundleModel(0, string.Empty, Array<BundleSkuUnitModel>.Empty);
    }

    public class BundleSkuUnitModel
    {
        // can be one of SkuData
        public readonly object Data;
        public readonly string Id;
        /// <summary>
        /// Copied as-is from the DTO's multiplier; the models apply no scaling of their own.
        /// </summary>
        public readonly double Multiplier;
        public readonly SkuId SkuId;

        /// <summary>
        /// Sentinel unit with null Data, an empty id, a zero multiplier and SkuId.Unknown, so
        /// readers must null-check Data before casting it.
        /// </summary>
        public static readonly BundleSkuUnitModel Empty = new BundleSkuUnitModel(null, string.Empty, default(double), SkuId.Unknown);

        public BundleSkuUnitModel(object data, string id, double multiplier, SkuId skuId)
        {
            this.Data = data;
            this.Id = id;
            this.Multiplier = multiplier;
            this.SkuId = skuId;
        }
    }

    /// <summary>
    /// The bundles service uses this payload for both the CollectiblesPackage and Collectibles SKU
    /// ids.
    /// </summary>
    public class SkuCollectiblesPackageId
    {
        public int PackageId { get; set; }
    }

    /// <summary>
    /// Fallback payload for any SkuId that has no dedicated class below.
    /// </summary>
    public class SkuDataAmount
    {
        public double Amount { get; set; }
    }

    public class SkuDataBlastRewardCoinsWithOneOffMultiplier
    {
        public double CoinsAmount { get; set; }
    }

    public class SkuDataBoostMode
    {
        public double Duration { get; set; }
    }

    public class SkuDataCraftingPackage
    {
        public long PackageId { get; set; }
    }

    public class SkuDataDoubleCoinsGift
    {
        public double Duration { get; set; }
    }

    public class SkuDataExpressBonusMultiplier
    {
        public double Duration { get; set; }
    }

    public class SkuDataExtraPicks
    {
        public double PickAmount { get; set; }
    }

    public class SkuDataMegaBonus
    {
        /// <summary>
        /// Integer duration, unlike the double durations in the other payload classes.
        /// </summary>
        public long Duration { get; set; }
    }

    public class SkuDataSkipMissionCard
    {
        public string GameType { get; set; }
        public double SkipAmount { get; set; }
    }

    public class SkuDataXpMultiplier
    {
        public double Multiplier { get; set; }
        public double Duration { get; set; }
    }
}
