/*
 * Classifies a subset of SkuIds as Amount, Instance or Duration in one shared dictionary, built in
 * the static initializer.
 */
using System.Collections.Generic;
using Slots.Common.PaymentsV2;

namespace Slots.Common.RewardsCommon.SkuModel
{
    public static class SkuTypes
    {
        /// <summary>
        /// Only the listed SKUs have a type, so SKUs mapped in SkuTypeMap but absent here, such as
        /// TogaTokens or Promocode, make the indexer throw KeyNotFoundException, which TryGetValue
        /// avoids. The field is readonly but the dictionary is not, so any caller can add or
        /// replace entries, and a duplicate key in this initializer would throw during static
        /// initialization.
        /// </summary>
        public static readonly Dictionary<SkuId, SkuType> SkuTypesDic = new Dictionary<SkuId, SkuType>
        {
            { SkuId.Gems, SkuType.Amount },
            { SkuId.JokerChest, SkuType.Instance },
            { SkuId.CollectiblesPackageAsync, SkuType.Instance },
            {SkuId.PetAccessory, SkuType.Instance},
            { SkuId.Wheel, SkuType.Instance},
            { SkuId.StoreCoupon, SkuType.Instance},
            { SkuId.GamePassActivation, SkuType.Duration},
            { SkuId.MachineFreeSpins, SkuType.Instance},
            { SkuId.Coins, SkuType.Amount },
            {SkuId.PetProgressBoost, SkuType.Duration},
            { SkuId.CraftingJokerBox, SkuType.Amount},
            {SkuId.DoubleGoldies, SkuType.Duration},
            { SkuId.Cashback, SkuType.Duration },
            { SkuId.CraftingPackage, SkuType.Instance },
            { SkuId.AlbumLuckyItem, SkuType.Instance},
            { SkuId.TreatPoints, SkuType.Amount },
            { SkuId.PalaceGoldies, SkuType.Amount },
            {SkuId.SnapsBoosters, SkuType.Amount },
            {SkuId.NewExtraPicks, SkuType.Amount },
            { SkuId.XpMultiplier, SkuType.Duration },
            { SkuId.ExpressSuperBonus, SkuType.Duration },
            { SkuId.MegaBonus, SkuType.Duration },
            { SkuId.DoubleCoinsGiftMultiplier, SkuType.Duration },
            { SkuId.HatchingGift, SkuType.Instance },
            { SkuId.CraftingPointsBooster, SkuType.Duration },
            { SkuId.Tokens, SkuType.Amount },
            { SkuId.CoinDozerChips, SkuType.Amount },
            { SkuId.ReelTravelersBooster, SkuType.Duration },
            { SkuId.Collectibles, SkuType.Instance },
            { SkuId.QuestBarPoints, SkuType.Amount },
        };
    }
}
