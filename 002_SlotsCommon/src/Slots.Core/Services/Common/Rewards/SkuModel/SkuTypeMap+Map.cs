/*
 * Maps each SkuId to a pair of types: the reward data type (Item1) and an optional reward result
 * type (Item2, null when the SKU has none). The table is filled once by the static initializer
 * through chained AddSkuId calls and then wrapped read-only, so lookups never change it.
 * ContainsRewardTypeBinding lets callers test for a SKU before calling GetRewardType, which throws
 * on a missing one. GetRewardResultType returns null both for a missing SKU and for a mapped SKU
 * without a result type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Slots.Common.MachinePurchase;
using Slots.Common.PaymentsV2;
using Slots.Common.API.Model;
using Slots.Common.API.Model.SkuData;
using Slots.Common.API.Model.Crafting;
using Slots.Common.API.Model.JokerService;
using Slots.Common.API.Model.MachineFeatures;
using Slots.Common.API.Model.NewExtraPicks;
using Slots.Common.API.Model.Palace;
using Slots.Common.API.Model.Pet;
using Slots.Common.API.Model.Wheel;
using Slots.Common.API.Model.Challenges2;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.ExtraPrize;
using Slots.Common.API.Model.PlayAfterPurchase;
using Slots.Common.API.Model.ScratchService.DTO;
using Slots.Common.API.Model.SkuBox;
using Slots.Common.BaseGameSku;

namespace Slots.Common.RewardsCommon.SkuModel
{
    /// <summary>
    /// Several SKUs share one type, such as AmountSkuData for many counters and
    /// BonusMultiplierSkuData for several multipliers, so a type cannot be mapped back to a single
    /// SkuId.
    /// </summary>
    public static class SkuTypeMap
    {
        /// <summary>
        /// Each AddSkuId call adds one entry and returns the same dictionary, so the entries chain
        /// in one expression. A SKU listed twice makes Dictionary.Add throw while the static fields
        /// are initialized, which surfaces as a TypeInitializationException on the first use of
        /// SkuTypeMap, so each new SKU must be added exactly once. The inner dictionary is passed
        /// straight into the ReadOnlyDictionary and no other reference to it is kept, so the table
        /// cannot be changed afterwards.
        /// </summary>
        private static readonly ReadOnlyDictionary<SkuId, (Type, Type)> _rewardsBindingMap =
            new ReadOnlyDictionary<SkuId, (Type, Type)>(new Dictionary<SkuId, (Type, Type)>()
                .AddSkuId(SkuId.SrPoints, typeof(SrPointsFakeSkuData), null)
                .AddSkuId(SkuId.Coins, typeof(CoinsSkuData), typeof(double))
                .AddSkuId(SkuId.Promocode, typeof(PromocodeSkuData), null)
                .AddSkuId(SkuId.XpMultiplier, typeof(XpMultiplierSkuData), null)
                .AddSkuId(SkuId.DoubleCoinsGift, typeof(DoubleCoinsGiftSkuData), null)
                .AddSkuId(SkuId.DoubleCoinsGiftMultiplier, typeof(BonusMultiplierSkuData), null)
                .AddSkuId(SkuId.MegaBonus, typeof(MegaBonusSkuData), null)
                .AddSkuId(SkuId.ExtraPicks, typeof(ExtraPicksSkuData), null)
                .AddSkuId(SkuId.ExpressBonusMultiplier, typeof(ExpressBonusSkuData), null)
                .AddSkuId(SkuId.ExpressTurboBonusMultiplier, typeof(BonusMultiplierSkuData), null)
                .AddSkuId(SkuId.GemsFakeSku, typeof(NullSkuData), null)
                .AddSkuId(SkuId.Boost, typeof(NullSkuData), null)
                .AddSkuId(SkuId.BoostReward, typeof(BoostRewardSkuData), null)
                .AddSkuId(SkuId.Collectibles, typeof(CollectiblesSkuModel), typeof(List<int>))
                .AddSkuId(SkuId.CollectiblesPackageAsync, typeof(CollectiblesSkuModel), typeof(List<int>))
                .AddSkuId(SkuId.JokerChest, typeof(JokerChestSkuData), typeof(JokerServiceInfoResponse))
                .AddSkuId(SkuId.CraftingPackage, typeof(CraftingSkuModel), typeof(ResourcePayload))
                .AddSkuId(SkuId.NewExtraPicks, typeof(NewExtraPicksSkuData), typeof(NewExtraPicksResponse))
                .AddSkuId(SkuId.TreatPoints, typeof(TreatPointsSkuData), typeof(PetClubMessage))
                .AddSkuId(SkuId.Cashback, typeof(CashbackSkuData), null)
                .AddSkuId(SkuId.GuardianUpgradedPrize, typeof(GuardianUpgradedPrizeSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.BlastRewardCoinsWithOneOffMultiplier, typeof(BlastRewardCoinsWithOneOffMultiplierSkuData), null)
                .AddSkuId(SkuId.Wheel, typeof(WheelSkuData), typeof(WheelStateResponseWheel))
                .AddSkuId(SkuId.MultipleWheels, typeof(MultipleWheelSkuData), null)
                .AddSkuId(SkuId.PetProgressBoost, typeof(PetProgressBoostSkuData), null)
                .AddSkuId(SkuId.MachineFreeSpins, typeof(MachineFreeSpinsBenefitInfo), typeof(FeaturesConfigurationResponse))
                .AddSkuId(SkuId.ScratchCard, typeof(ScratchCardSkuData), typeof(ScratchCardResponse))
                .AddSkuId(SkuId.CraftPoints, typeof(AmountSkuData), null)
                .AddSkuId(SkuId.CraftingJokerBox, typeof(CraftingJokerBoxSkuData), typeof(CraftingJokerBoxSkuReward))
                .AddSkuId(SkuId.MultiplierByCategory, typeof(MultiplierByCategorySkuData), null)
                .AddSkuId(SkuId.UpgradeMemoryBoardReward, typeof(UpgradeMemoryBoardSkuData), null)
                .AddSkuId(SkuId.EnableMgap2, typeof(NullSkuData), null)
                .AddSkuId(SkuId.ExpressSuperBonus, typeof(ExpressSuperBonusSkuData), null)
                .AddSkuId(SkuId.QuestBarPoints, typeof(AmountSkuData), typeof(Challenges2BarDataResponse))
                .AddSkuId(SkuId.LegacyPoints, typeof(AmountSkuData), null)
                .AddSkuId(SkuId.ExternalBonusGame, typeof(ExternalBonusGameSkuData), null)
                .AddSkuId(SkuId.DigitDashBooster, typeof(DigitDashBoosterSkuData), null)
                .AddSkuId(SkuId.PalaceLeaves, typeof(AmountSkuData), null)
                .AddSkuId(SkuId.PalaceMasks, typeof(AmountSkuData), null)
                .AddSkuId(SkuId.PalaceRoomItem, typeof(PalaceRoomItemSkuData), null)
                .AddSkuId(SkuId.PalaceGoldies, typeof(PalaceGoldiesSkuData), typeof(VirtualCurrencyRewardResult))
                .AddSkuId(SkuId.DoubleGoldies, typeof(BonusMultiplierSkuData), null)
                .AddSkuId(SkuId.PetAccessory, typeof(PetAccessorySkuData), null)
                .AddSkuId(SkuId.BlastRewardMultiplier, typeof(BlastRewardMultiplierSkuData), null)
                .AddSkuId(SkuId.PalaceScapesBox, typeof(PalaceScapesBoxSkuData), null)
                .AddSkuId(SkuId.PalaceTransparentBox, typeof(PalaceTransparentBoxSkuData), null)
                .AddSkuId(SkuId.PalaceTrophyItem, typeof(PalaceRoomItemSkuData), null)
                .AddSkuId(SkuId.GamePassActivation, typeof(GamePassSkuData), null)
                .AddSkuId(SkuId.GoldenWheelSpin, typeof(GoldenWheelSkuData), null)
                .AddSkuId(SkuId.PlayAfterPurchase, typeof(PlayAfterPurchaseInfo), typeof(PlayAfterPurchaseResult))
                .AddSkuId(SkuId.ExtraPrize, typeof(ExtraPrizeInfo), typeof(ExtraPrizeResult))
                .AddSkuId(SkuId.ReelTravelersBooster, typeof(ReelTravelersBoosterSkuData), null)
                .AddSkuId(SkuId.DoubleLeavesBonus, typeof(BonusMultiplierSkuData), null)
                .AddSkuId(SkuId.SnapsBoosters, typeof(AmountSkuData), typeof(SnapsBoostersSkuReward))
                .AddSkuId(SkuId.AlbumLuckyItem, typeof(AlbumLuckyItemSkuReward), typeof(LuckyItemConfigResponse))
                .AddSkuId(SkuId.PrizePickerBalls, typeof(AmountSkuData), typeof(PrizePickerBallsSkuReward))
                .AddSkuId(SkuId.Vault2Break, typeof(Vault2BreakSkuData), null)
                .AddSkuId(SkuId.SkinSpin, typeof(SkinSpinSkuData), null)
                .AddSkuId(SkuId.SkuBox, typeof(SkuBoxModel), null)
                .AddSkuId(SkuId.LegionsRewardItem, typeof(AmountSkuData), null)
                .AddSkuId(SkuId.DoubleCraftPointsBonus, typeof(BonusMultiplierSkuData), null)
                .AddSkuId(SkuId.Subscription, typeof(SubscriptionSkuData), null)
                .AddSkuId(SkuId.StampCard, typeof(StampCardFakeSkuData), null)
                .AddSkuId(SkuId.CraftingPointsBooster, typeof(CraftingPointsBoosterSkuData), typeof(CraftingPointsBoosterSkuReward))
                .AddSkuId(SkuId.Tokens, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.TipJarCoins, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.HyperPower, typeof(HyperPowerFakeSkuData), null)
                .AddSkuId(SkuId.BaseGameSku, typeof(BaseGameSkuBenefitInfo), typeof(BaseGameSkuData))
                .AddSkuId(SkuId.PrizePursuit, typeof(PrizePursuitSkuReward), null)
                .AddSkuId(SkuId.PetLevelResetExtraTime, typeof(PetLevelResetExtraTimeSkuData), typeof(PetLevelResetExtraTimeSkuData))
                .AddSkuId(SkuId.StdTiles, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.CoinDozerChips, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.StoreCoupon, typeof(StoreCouponSkuData), null)
                .AddSkuId(SkuId.Gems, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.CoinDozerWallsBooster, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.SlotFactoryCrates, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.HatchingGift, typeof(HatchingGiftSkuData), null)
                .AddSkuId(SkuId.TogaTokens, typeof(AmountSkuData), typeof(AmountSkuData))
                .AddSkuId(SkuId.TogaTokensMultiplier, typeof(TogaTokensMultiplierSkuData), typeof(TogaTokensMultiplierSkuData))
            );

        /// <summary>
        /// Call this before GetRewardType when a SKU may be unmapped; GetRewardResultType cannot
        /// tell an unmapped SKU from one whose result type is null.
        /// </summary>
        public static bool ContainsRewardTypeBinding(SkuId skuId)
        {
            return _rewardsBindingMap.ContainsKey(skuId);
        }

        /// <summary>
        /// For example, SkuId.Coins returns typeof(CoinsSkuData) and SkuId.Boost returns
        /// typeof(NullSkuData); an unmapped SKU throws a plain Exception naming the SKU instead of
        /// returning null.
        /// </summary>
        public static Type GetRewardType(SkuId skuId)
        {
            // string.Format renders the enum name, or the number for a value with no defined name.
            if (_rewardsBindingMap.ContainsKey(skuId))
                return _rewardsBindingMap[skuId].Item1;
            else
                throw new Exception(string.Format("Unable to find Reward type binding for skuId: {0}", skuId));
        }

        /// <summary>
        /// SkuId.Coins yields typeof(double) and SkuId.Collectibles yields typeof(List&lt;int&gt;),
        /// while SkuId.Promocode, mapped with a null result type, yields null just as an unmapped
        /// SKU would.
        /// </summary>
        public static Type GetRewardResultType(SkuId skuId)
        {
            // The key is looked up more than once, but the table never changes after
            // initialization, so every read sees the same entry.
            if (_rewardsBindingMap.ContainsKey(skuId) && _rewardsBindingMap[skuId].Item2 != null)
                return _rewardsBindingMap[skuId].Item2;
            else
                return null;
        }
    }

    /// <summary>
    /// Helper for building the table above; being public, it works on any Dictionary&lt;SkuId,
    /// (Type, Type)&gt;, not only the one in SkuTypeMap.
    /// </summary>
    public static class SkuTypeMapExtension
    {
        /// <summary>
        /// Returns the same dictionary it was given rather than a copy, so calls can be chained; a
        /// null rewardResultType is stored as is and later read as having no result type.
        /// </summary>
        public static Dictionary<SkuId, (Type, Type)> AddSkuId(this Dictionary<SkuId, (Type, Type)> dictionary, SkuId skuId, Type rewardType, Type rewardResultType)
        {
            // Throws ArgumentException when skuId is already present, so a duplicate registration
            // fails instead of overwriting the earlier pair.
            dictionary.Add(skuId, (rewardType, rewardResultType));
            return dictionary;
        }
    }
}
