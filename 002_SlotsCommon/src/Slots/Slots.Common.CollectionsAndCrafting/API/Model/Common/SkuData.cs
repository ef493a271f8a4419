/*
 * Extension methods that project one flat SkuData record into smaller typed SKU objects, one per
 * reward kind. SkuData carries every field any kind may need, and each To... method copies only
 * the fields its target uses. SkuUnit pairs such a record with its SKU id. Each mapper builds a
 * new object on every call and does not change its source. Each one reads skuData's members
 * directly, so calling a mapper on a null reference throws NullReferenceException.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.API.Model.Common
{
    public class SkuUnit
    {
        public SkuData SkuData { get; set; }
        public long SkuId { get; set; }
    }

    public static class SkuDataMapper
    {
        /// <summary>
        /// Copies only Amount; BetAmount and every other field are dropped.
        /// </summary>
        public static CoinsSkuData ToCoinsSkuData(this SkuData skuData)
        {
            return new CoinsSkuData()
            {
                Amount = skuData.Amount
            };
        }
        /// <summary>
        /// A null PackageId becomes 0 through ??, so the target gets a plain number. TriggerType
        /// passes through as is, including null.
        /// </summary>
        public static CollectiblesSkuData ToCollectiblesSkuData(this SkuData skuData)
        {
            return new CollectiblesSkuData
            {
                PackageId = skuData.PackageId ?? 0,
                TriggerType = skuData.TriggerType
            };
        }
        
        /// <summary>
        /// Follows the same PackageId rule, so after mapping a missing package and package 0 look
        /// the same.
        /// </summary>
        public static CraftingSkuData ToCraftingSkuData(this SkuData skuData)
        {
            return new CraftingSkuData()
            {
                PackageId = skuData.PackageId ?? 0
            };
        }

        /// <summary>
        /// Copies Multiplier and DurationInMins unchanged; it is the only mapper that reads those
        /// two fields.
        /// </summary>
        public static XpMultiplierSkuData ToXpMultiplierSkuData(this SkuData skuData)
        {
            return new XpMultiplierSkuData
            {
                Multiplier = skuData.Multiplier,
                DurationInMins = skuData.DurationInMins
            };
        }

        /// <summary>
        /// The express bonus, double coins gift and mega bonus mappers all copy the same Value and
        /// Duration pair; only the target type differs.
        /// </summary>
        public static ExpressBonusSkuData ToExpressBonusSkuData(this SkuData skuData)
        {
            return new ExpressBonusSkuData
            {
                Value = skuData.Value,
                Duration = skuData.Duration
            };
        }

        public static DoubleCoinsGiftSkuData ToDoubleCoinsGiftSkuData(this SkuData skuData)
        {
            return new DoubleCoinsGiftSkuData
            {
                Value = skuData.Value,
                Duration = skuData.Duration
            };
        }

        /// <summary>
        /// Unlike the others, this builds a nested object: a MultiplierReward holding exactly one
        /// option, filled from Value and Duration. It does not read skuData.Multiplier_reward. For
        /// example, Value 2 and Duration 3600000 yield a single option with value 2 and 3600000
        /// millis.
        /// </summary>
        public static BonusMultiplierSkuData ToMultiplierSkuData(this SkuData skuData)
        {
            return new BonusMultiplierSkuData
            {
                Multiplier_reward = new MultiplierReward
                {
                    Options = new List<MultiplierOption>
                    {
                        new MultiplierOption
                        {
                            Value = skuData.Value,
                            DurationInMillis = skuData.Duration
                        }
                    }
                }
            };
        }

        public static MegaBonusSkuData ToMegaBonusSkuData(this SkuData skuData)
        {
            return new MegaBonusSkuData
            {
                Value = skuData.Value,
                Duration = skuData.Duration
            };
        }
    }

    /// <summary>
    /// A flat union of fields for all SKU kinds. PackageId, TicketPackageId, AssetId and MachineId
    /// are nullable, so they can tell absent from zero. The other value fields default to 0 or
    /// false, and strings default to null.
    /// </summary>
    public class SkuData
    {
        public long Amount { get; set; }
        public long BetAmount { get; set; }
        public string RewardId { get; set; }
        public int? PackageId { get; set; }
        public string TriggerType { get; set; }
        public long? TicketPackageId { get; set; }
        public int PickAmount { get; set; }
        public string GameType { get; set; }
        public int Multiplier { get; set; }
        public int DurationInMins { get; set; }
        public float Value { get; set; }
        public long Duration { get; set; }
        public string Type { get; set; }
        public string Category { get; set; }
        public double TreatAmount { get; set; }
        public int CardId { get; set; }
        public string AssetKey { get; set; }
        public long? AssetId { get; set; }
        public int AccessoryId { get; set; }
        public string FeatureId { get; set; }
        public int ItemId { get; set; }
        public int ProgressMultiplier { get; set; }
        public string Feature { get; set; }
        public int SkinId { get; set; }
        public int SkuBoxId { get; set; }
        public string MasterType { get; set; }
        public MultiplierReward Multiplier_reward { get; set; }
        public int? MachineId { get; set; }
    }
}
