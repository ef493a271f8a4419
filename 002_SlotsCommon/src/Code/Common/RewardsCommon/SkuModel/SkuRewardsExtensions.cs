/*
 * Extension methods that read, merge and attach typed reward data held in SkuRewards.
 * GroupSkuRewardsBySkuType buckets rewards by their first SkuId and that SKU's subtype string from
 * GetRewardTypeExt. It then sums Amount buckets and Duration buckets into one new SkuRewards each,
 * and passes every other bucket through unchanged. The GetValueExt, GetDurationExt,
 * GetRewardTypeExt and GetRewardNameExt switches each map a SkuId to the concrete data type it is
 * read as and the field that carries the figure. They return zero, TimeSpan.Zero or an empty
 * string when the SKU is absent or not listed. The attach helpers choose between a plain attach
 * and a grouped attach that asks an IGroupedSkuTypeProvider for the reward type.
 */
using Monosyne.Ext;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Palace;
using Slots.Common.API.Model.ScratchService;
using Slots.Common.API.Model.ScratchService.DTO;
using Slots.Common.API.Model.SkuBox;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Crafting.Models;
using Slots.Common.MachinePurchase;
using Slots.Common.Payments.GroupedSku.Parsing;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.RewardsCommon.SkuModel
{
    /// <summary>
    /// Stateless helpers: every method works only on its arguments and on the static SkuTypes and
    /// SkuTypeMap lookups.
    /// </summary>
    public static class SkuRewardsExtensions
    {
        /// <summary>
        /// Only the first entry of each input's ExistingRewards decides its bucket, so each input
        /// must hold at least one reward. Two inputs share a bucket only when both the SkuId and
        /// the subtype string match. For example, two JokerChest rewards whose subtypes are "50"
        /// and "25" stay in separate buckets. The result is a new list; the inputs are added to it
        /// as they are, or replaced by merged copies.
        /// </summary>
        public static IList<SkuRewards> GroupSkuRewardsBySkuType(this IEnumerable<SkuRewards> skuRewards)
        {
            IList<SkuRewards> groupedSkuList = new List<SkuRewards>();

            // The grouping key pairs the SkuId with its subtype string. The dictionary key
            // rebuilds the same pair as one string, so each group becomes one entry.
            foreach (var playerBenefit in skuRewards
                .GroupBy(
                    p => new
                    {
                        SkuId = p.ExistingRewards.First(),
                        SkuType = p.GetRewardTypeExt(p.ExistingRewards.First())
                    })
                .ToDictionary(
                    p => p.Key.SkuId.ToString() + p.First().GetRewardTypeExt(p.Key.SkuId),
                    q => new
                    {
                        q.Key.SkuId,
                        SkuRewards = q.ToList()
                    }))
            {
                // The aggregation strategy comes from the static SkuTypesDic table for the SkuId,
                // not from the reward data.
                switch (SkuTypes.SkuTypesDic[playerBenefit.Value.SkuId])
                {
                    case SkuType.Amount:
                    {
                        AggregateRewardsOfTypeAmount(playerBenefit.Value.SkuId, playerBenefit.Value.SkuRewards,
                            groupedSkuList);
                        break;
                    }
                    case SkuType.Duration:
                    {
                        AggregateRewardsOfTypeDuration(playerBenefit.Value.SkuId, playerBenefit.Value.SkuRewards,
                            groupedSkuList);
                        break;
                    }
                    case SkuType.Instance:
                    // Instance SKUs and any SKU type without its own case are kept as separate
                    // entries.
                    default:
                    {
                        AddStandaloneReward(playerBenefit.Value.SkuId, playerBenefit.Value.SkuRewards, groupedSkuList);
                        break;
                    }
                }
            }

            return groupedSkuList;
        }

        /// <summary>
        /// Merges a bucket of amount-based rewards into a single SkuRewards whose amount is the
        /// total of all of them. All other fields are taken from the first reward of the bucket.
        /// </summary>
        private static void AggregateRewardsOfTypeAmount(SkuId skuId, IEnumerable<SkuRewards> skuRewards,
            ICollection<SkuRewards> groupedSkuList)
        {
            var rewards = skuRewards.ToList();

            // Each reward is read through IAmountSkuData, whatever its concrete type. For example,
            // amounts of 100, 250 and 50 give 400.
            var reward = rewards.Select(rewards => rewards.GetRewardByType<IAmountSkuData>(skuId))
                .Select(reward => reward.SkuAmount)
                .Sum();

            // A total of zero drops the whole bucket, so the output has no entry for this SKU. A
            // negative total is still emitted, because the test is != 0 and not > 0.
            if (reward != 0)
            {
                // The first reward serves as the template. Its data object comes from
                // CloneFilledSkuModel, and only its amount is overwritten below.
                var rewardObject = GetSkuDataByType(skuId, rewards.First());
                if (rewardObject != null)
                {
                    // InitAmountSkuData returns null when the template does not implement
                    // IAmountSkuData. In that case the null is what gets wrapped in the
                    // FilledSkuModel.
                    IAmountSkuData skuData = InitAmountSkuData(rewardObject, reward);
                    groupedSkuList.Add(new SkuRewards().AttachReward(skuId, new FilledSkuModel(skuId, skuData)));
                }
            }
        }

        /// <summary>
        /// Same pattern as the amount merge, but it sums IDurationSkuData.Duration. For example,
        /// durations of 60000 and 30000 become one reward with 90000.
        /// </summary>
        private static void AggregateRewardsOfTypeDuration(SkuId skuId, IEnumerable<SkuRewards> skuRewards,
            ICollection<SkuRewards> groupedSkuList)
        {
            var rewards = skuRewards.ToList();

            long totalDuration = rewards
                .Select(rewards => rewards.GetRewardByType<IDurationSkuData>(skuId))
                .Select(reward => reward.Duration)
                .Sum();

            // Only a positive total is emitted, so a bucket whose durations sum to zero or less
            // produces nothing.
            if (totalDuration > 0)
            {
                var rewardObject = GetSkuDataByType(skuId, rewards.First());
                if (rewardObject != null)
                {
                    IDurationSkuData skuData = InitDurationSkuData(rewardObject, totalDuration);
                    groupedSkuList.Add(new SkuRewards().AttachReward(skuId, new FilledSkuModel(skuId, skuData)));
                }
            }
        }

        /// <summary>
        /// Returns the Data of the model from CloneFilledSkuModel, or null when that call yields no
        /// model. Callers skip the bucket on null.
        /// </summary>
        private static object GetSkuDataByType(SkuId skuId, SkuRewards skuRewards)
        {
            var rewardObject = skuRewards.CloneFilledSkuModel(skuId);
            return rewardObject?.Data;
        }

        /// <summary>
        /// Copies every SkuRewards of the bucket into the result one by one, without merging. The
        /// switch only routes Instance and unlisted SKU types here.
        /// </summary>
        private static void AddStandaloneReward(SkuId skuId, IEnumerable<SkuRewards> skuRewards,
            ICollection<SkuRewards> groupedSkuList)
        {
            foreach (var rewards in skuRewards)
            {
                if (SkuTypes.SkuTypesDic[skuId] != SkuType.Amount
                    && SkuTypes.SkuTypesDic[skuId] != SkuType.Duration)
                {
                    groupedSkuList.Add(rewards);
                }
            }
        }

        /// <summary>
        /// Writes the summed duration into the template when it is an IDurationSkuData and returns
        /// it. Otherwise it returns null and writes nothing.
        /// </summary>
        private static IDurationSkuData InitDurationSkuData(object rewardObject, long duration)
        {
            var instance = rewardObject as IDurationSkuData;
            if (instance != null)
            {
                instance.Duration = duration;
            }

            return instance;
        }

        /// <summary>
        /// Writes the summed amount into the template when it is an IAmountSkuData and returns it.
        /// Otherwise it returns null and writes nothing.
        /// </summary>
        private static IAmountSkuData InitAmountSkuData(object rewardObject, long amount)
        {
            var instance = rewardObject as IAmountSkuData;
            if (instance != null)
            {
                instance.SkuAmount = amount;
            }

            return instance;
        }

        /// <summary>
        /// Detaching follows the same rule as attaching, so both answers always agree for a given
        /// SkuId.
        /// </summary>
        public static bool CanDetachReward(this SkuRewards rewards,
            SkuId skuId)
        {
            // detach == attach
            return CanAttachReward(rewards, skuId);
        }

        /// <summary>
        /// The answer depends only on whether SkuTypeMap has a reward type binding for skuId. The
        /// contents of rewards do not affect it.
        /// </summary>
        public static bool CanAttachReward(this SkuRewards rewards,
            SkuId skuId)
        {
            return SkuTypeMap.ContainsRewardTypeBinding(skuId);
        }


        /// <summary>
        /// Grouped SKUs carry data whose type is not fixed by the SkuId alone. The provider
        /// resolves the type first, and the five-argument AttachReward then stores the reward, its
        /// result object and the multiplier under that type.
        /// </summary>
        public static void AttachRewardWithGroupedSkuTypeProvider(this SkuRewards rewards,
            SkuId skuId, object reward, object rewardResult, double multiplier, IGroupedSkuTypeProvider groupSkuTypeProvider)
        {
            var type = groupSkuTypeProvider.GetRewardTypeForSkuIfGrouped(skuId);

            rewards.AttachReward(type, skuId, reward, rewardResult, multiplier);
        }

        /// <summary>
        /// Grouped overload: any SKU that the provider places in the MassFreeSpins group is read as
        /// MachineFreeSpinsBenefitInfo, and its spin count is returned.
        /// </summary>
        public static double GetValueExt(this SkuRewards rewards,
            SkuId skuId,
            IGroupSkuIdProvider groupSkuIdProvider)
        {
            // The group test runs before the ExistingRewards presence check that the ungrouped
            // overload performs.
            if (groupSkuIdProvider.IsSkuIdIsUnderTheGroup(skuId, GroupedSkuId.MassFreeSpins))
            {
                var massFreeSpinsIBenefitInfo = rewards.GetRewardByType<MachineFreeSpinsBenefitInfo>(skuId);
                
                return massFreeSpinsIBenefitInfo.SpinAmount;
            }

            // SKUs outside MassFreeSpins take the ungrouped path below.
            return rewards.GetValueExt(skuId);
        }
        
        /// <summary>
        /// Returns the main numeric figure of a reward: an amount, a count, a multiplier or a
        /// percent, depending on the SKU. An absent SKU, or one with no case here, gives 0.
        /// </summary>
        public static double GetValueExt(this SkuRewards rewards,
            SkuId skuId)
        {
            // The presence check comes first because GetRewardByType is only called for SKUs that
            // the rewards actually contain.
            if (!rewards.ExistingRewards.Contains(skuId))
            {
                return 0;
            }

            switch (skuId)
            {
                case SkuId.SrPoints:
                    return rewards.GetRewardByType<SrPointsFakeSkuData>(skuId).Value;

                case SkuId.Coins:
                    return rewards.GetRewardByType<CoinsSkuData>(skuId).Amount;

                case SkuId.BlastRewardCoinsWithOneOffMultiplier:
                    return rewards.GetRewardByType<BlastRewardCoinsWithOneOffMultiplierSkuData>(skuId).CoinsAmount;
                    
                case SkuId.ExtraPicks:
                    return rewards.GetRewardByType<ExtraPicksSkuData>(skuId).PickAmount;

                case SkuId.NewExtraPicks:
                    return rewards.GetRewardByType<NewExtraPicksSkuData>(skuId).PickAmount;

                case SkuId.LegacyPoints:
                case SkuId.CraftPoints:
                case SkuId.PalaceLeaves:
                case SkuId.SnapsBoosters:
                case SkuId.PrizePickerBalls:
                case SkuId.LegionsRewardItem:
                case SkuId.StdTiles:
                case SkuId.CoinDozerChips:
                case SkuId.Gems:
                case SkuId.CoinDozerWallsBooster:
                case SkuId.PalaceMasks:
                case SkuId.SlotFactoryCrates:
                case SkuId.TogaTokens:
                    // Every SKU in this list stores its figure in the shared AmountSkuData shape.
                    return rewards.GetRewardByType<AmountSkuData>(skuId).Amount;

                case SkuId.PalaceGoldies:
                    return rewards.GetRewardByType<PalaceGoldiesSkuData>(skuId).Amount;

                case SkuId.DoubleGoldies:
                {
                    // Only the first multiplier option counts. A null or empty option list yields
                    // 0 instead of failing on First.
                    IList<MultiplierOption> options = rewards.GetRewardByType<BonusMultiplierSkuData>(
                        skuId).Multiplier_reward.Options;

                    if (options.IsNullOrEmpty())
                    {
                        return 0;
                    }

                    return options.First().Value;
                }

                case SkuId.PalaceScapesBox:
                    return rewards.GetRewardByType<PalaceScapesBoxSkuData>(
                        skuId).MinValue;

                case SkuId.GoldenWheelSpin:
                    // A golden wheel spin always counts as one, with no data read.
                    return 1;
                
                case SkuId.TreatPoints:
                    return rewards.GetRewardByType<TreatPointsSkuData>(skuId).TreatAmount;

                case SkuId.GuardianUpgradedPrize:
                    return rewards.GetRewardByType<GuardianUpgradedPrizeSkuData>(skuId).Percent;

                case SkuId.QuestBarPoints:
                    return rewards.GetRewardByType<AmountSkuData>(skuId).Amount;

                case SkuId.DigitDashBooster:
                    return rewards.GetRewardByType<DigitDashBoosterSkuData>(skuId).Multiplier;

                case SkuId.Cashback:
                    // The multiplier is turned into a whole percent, rounded down. For example, a
                    // multiplier of 0.25 gives 25.
                    return Math.Floor(rewards.GetRewardByType<CashbackSkuData>(skuId).Multiplier * 100F);

                case SkuId.Promocode:
                    // Same percent conversion as Cashback. For example, 0.5 gives 50.
                    return Math.Floor(rewards.GetRewardByType<PromocodeSkuData>(skuId).Multiplier * 100);
                
                case SkuId.MachineFreeSpins:
                    return rewards.GetRewardByType<MachineFreeSpinsBenefitInfo>(skuId).SpinAmount;
                    
                case SkuId.AlbumLuckyItem:
                    return rewards.GetRewardByType<AlbumLuckyItemSkuReward>(skuId).FreeAttempts;
                
                case SkuId.CraftingPointsBooster:
                    // For this booster the value reported is its length in hours, not a
                    // multiplier.
                    return rewards.GetRewardByType<CraftingPointsBoosterSkuData>(skuId).DurationInHours; 
                
                case SkuId.Tokens:
                    return rewards.GetRewardByType<AmountSkuData>(skuId).Amount;

                case SkuId.TipJarCoins:
                    return rewards.GetRewardByType<AmountSkuData>(skuId).Amount;
                
                case SkuId.CraftingJokerBox:
                    return rewards.GetRewardByType<CraftingJokerBoxSkuData>(skuId).Quantity;
                 
                case SkuId.TogaTokensMultiplier:
                    return rewards.GetRewardByType<TogaTokensMultiplierSkuData>(skuId).LoyaltyPointsMultiplier;
            }

            // Reached for any SKU without a case above.
            return 0;
        }

        /// <summary>
        /// Converts each SKU's stored length into a TimeSpan. Most SKUs store milliseconds.
        /// XpMultiplier, BoostReward and GamePassActivation store minutes, and Boost has a fixed
        /// length. An absent or unlisted SKU gives TimeSpan.Zero.
        /// </summary>
        public static TimeSpan GetDurationExt(this SkuRewards rewards, SkuId skuId)
        {
            if (!rewards.ExistingRewards.Contains(skuId))
            {
                return TimeSpan.Zero;
            }

            switch (skuId)
            {
                case SkuId.DoubleCoinsGift:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<DoubleCoinsGiftSkuData>(
                                skuId).Duration);

                case SkuId.DoubleCoinsGiftMultiplier:
                    // GetRewardDurationInMillis yields 0 when there is no first option, so this
                    // case gives TimeSpan.Zero in that situation.
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<BonusMultiplierSkuData>(
                                skuId).GetRewardDurationInMillis());
                
                case SkuId.MegaBonus:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<MegaBonusSkuData>(
                            skuId).Duration);

                case SkuId.PetProgressBoost:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<PetProgressBoostSkuData>(
                            skuId).Duration);
                
                case SkuId.ExpressBonusMultiplier:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<ExpressBonusSkuData>(
                                skuId).Duration);

                case SkuId.ExpressTurboBonusMultiplier:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<BonusMultiplierSkuData>(
                            skuId).GetRewardDurationInMillis());
                
                case SkuId.ExpressSuperBonus:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<ExpressSuperBonusSkuData>(
                            skuId).DurationMS);

                case SkuId.Cashback:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<CashbackSkuData>(
                            skuId).Duration);
                
                case SkuId.XpMultiplier:
                    // Minutes, not milliseconds. For example, DurationInMins 30 gives a 30-minute
                    // TimeSpan.
                    return TimeSpan.FromMinutes(
                        rewards.GetRewardByType<XpMultiplierSkuData>(
                                skuId)
                            .DurationInMins);

                case SkuId.Boost:
                    // Boost has no stored duration; it always lasts 48 hours.
                    return TimeSpan.FromHours(48.0);

                case SkuId.BoostReward:
                    // The Amount field of BoostRewardSkuData is read as a number of minutes.
                    return TimeSpan.FromMinutes(
                        rewards.GetRewardByType<BoostRewardSkuData>(skuId).Amount);

                case SkuId.BlastRewardMultiplier:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<BlastRewardMultiplierSkuData>(skuId).Duration);
                
                case SkuId.DoubleGoldies:
                {
                    // Uses only the first option's duration. A missing or empty list gives
                    // TimeSpan.Zero.
                    IList<MultiplierOption> options = rewards.GetRewardByType<BonusMultiplierSkuData>(
                        skuId).Multiplier_reward.Options;

                    if (options.IsNullOrEmpty())
                    {
                        return TimeSpan.Zero;
                    }

                    return TimeSpan.FromMilliseconds(options.First().DurationInMillis);
                }

                case SkuId.GamePassActivation:
                    return TimeSpan.FromMinutes(
                        rewards.GetRewardByType<GamePassSkuData>(skuId).DurationMinutes);

                case SkuId.ReelTravelersBooster:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<ReelTravelersBoosterSkuData>(skuId).Duration);

                case SkuId.DigitDashBooster:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<DigitDashBoosterSkuData>(skuId).DurationMillis);

                case SkuId.CraftingPointsBooster:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<CraftingPointsBoosterSkuData>(skuId).DurationInMillis);

                case SkuId.UpgradeMemoryBoardReward:
                {
                    // Same first-option rule as DoubleGoldies, applied to the memory board data.
                    IList<MultiplierOption> options = rewards.GetRewardByType<UpgradeMemoryBoardSkuData>(
                        skuId).Multiplier_reward.Options;

                    if (options.IsNullOrEmpty())
                    {
                        return TimeSpan.Zero;
                    }

                    return TimeSpan.FromMilliseconds(options.First().DurationInMillis);
                }
                
                case SkuId.MultiplierByCategory:
                {
                    // Here the reward list itself holds the items, and the first item's Duration
                    // in milliseconds is used.
                    IList<MultiplierRewardItem> items = rewards.GetRewardByType<MultiplierByCategorySkuData>(
                        skuId).Multiplier_reward;

                    if (items.IsNullOrEmpty())
                    {
                        return TimeSpan.Zero;
                    }

                    return TimeSpan.FromMilliseconds(items.First().Duration);
                }
                
                case SkuId.PetLevelResetExtraTime:
                    return TimeSpan.FromMilliseconds(
                        rewards.GetRewardByType<PetLevelResetExtraTimeSkuData>(skuId).DurationMs
                    );
            }

            return TimeSpan.Zero;
        }

        /// <summary>
        /// Returns a subtype string that tells apart rewards sharing one SkuId.
        /// GroupSkuRewardsBySkuType uses it as part of its grouping key, so it decides which
        /// rewards may be merged. An absent or unlisted SKU gives an empty string.
        /// </summary>
        public static string GetRewardTypeExt(this SkuRewards rewards, SkuId skuId)
        {
            if (!rewards.ExistingRewards.Contains(skuId))
            {
                return string.Empty;
            }

            switch (skuId)
            {
                case SkuId.Collectibles:
                case SkuId.CollectiblesPackageAsync:
                {
                    return rewards.GetRewardByType<ChestInfo>(skuId).Type.ToString();
                }

                case SkuId.CraftingPackage:
                {
                    return rewards.GetRewardByType<BoxBenefitInfo>(skuId).Type.ToString();
                }

                case SkuId.NewExtraPicks:
                {
                    return rewards.GetRewardByType<NewExtraPicksSkuData>(skuId).GameType;
                }

                case SkuId.DoubleCoinsGift:
                {
                    return rewards.GetRewardByType<DoubleCoinsGiftSkuData>(
                        skuId).Value.ToString();
                }

                case SkuId.DoubleCoinsGiftMultiplier:
                {
                    return rewards.GetRewardByType<BonusMultiplierSkuData>(
                        skuId).GetRewardValue().ToString();
                }

                case SkuId.XpMultiplier:
                {
                    return rewards.GetRewardByType<XpMultiplierSkuData>(
                            skuId)
                        .Multiplier.ToString();
                }

                case SkuId.Boost:
                {
                    // Every Boost reports the same subtype "1".
                    return 1.ToString();
                }

                case SkuId.BoostReward:
                {
                    return rewards.GetRewardByType<BoostRewardSkuData>(
                            skuId).BoostModeTypeId.ToString();
                }

                case SkuId.Cashback:
                    return rewards.GetRewardByType<CashbackSkuData>(
                            skuId)
                        .Category;

                case SkuId.JokerChest:
                {
                    string pickType = rewards.GetRewardByType<JokerChestSkuData>(
                        skuId).JokerType;

                    // The subtype is a fixed number as text: "50" for the golden chest and "25"
                    // for any other joker type.
                    return (pickType == "GOLDEN_JOKER_CHEST" ? 50 : 25)
                        .ToString();
                }

                case SkuId.PalaceGoldies:
                {
                    PalaceGoldiesSkuData palaceGoldiesSkuData =
                        rewards.GetRewardByType<PalaceGoldiesSkuData>(
                            skuId);
                    // A positive amount maps to Star, and zero or less maps to GrayStar.
                    return (palaceGoldiesSkuData.Amount > 0
                        ? PalaceStarsRewardType.Star
                        : PalaceStarsRewardType.GrayStar).String();
                }

                case SkuId.PetAccessory:
                {
                    return rewards.GetRewardByType<PetAccessorySkuData>(
                        skuId).AccessoryId.ToString();
                }

                case SkuId.PalaceScapesBox:
                {
                    return rewards.GetRewardByType<PalaceScapesBoxSkuData>(
                            skuId).Type
                        .ToString();
                }

                case SkuId.GamePassActivation:
                    return rewards.GetRewardByType<GamePassSkuData>(
                        skuId).GameId.ToString();

                case SkuId.SkuBox:
                    // The enum is cast to int, so the subtype is its number (for example "2") and
                    // not its name.
                    return ((int) rewards.GetRewardByType<SkuBoxModel>(
                        skuId).Type).ToString();
                
                case SkuId.ScratchCard:
                   // A scratch card with an asset key is a winner. One without an asset key falls
                   // back to the collectibles type.
                   return (rewards.GetRewardByType<ScratchCardSkuData>(skuId).AssetKey != null
                        ? ScratchCardRewardType.Winner : ScratchCardRewardType.Collectibles).String();
                   
                case SkuId.HatchingGift:
                   return rewards.GetRewardByType<HatchingGiftSkuData>(skuId).MasterType;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns a display name for the few SKUs listed here, and an empty string for every other
        /// SKU or when the SKU is absent.
        /// </summary>
        public static string GetRewardNameExt(this SkuRewards rewards, SkuId skuId)
        {
            if (!rewards.ExistingRewards.Contains(skuId))
            {
                return string.Empty;
            }

            switch (skuId)
            {
                case SkuId.Collectibles:
                case SkuId.CollectiblesPackageAsync:
                {
                    // Chest names lose a trailing "chest" suffix. Package names lose a trailing
                    // "box" in the case below.
                    return TrimChestName(
                        rewards.GetRewardByType<ChestInfo>(skuId));
                }

                case SkuId.CraftingPackage:
                {
                    return TrimBoxName(
                        rewards.GetRewardByType<BoxBenefitInfo>(skuId));
                }

                case SkuId.JokerChest:
                {
                    string pickType = rewards.GetRewardByType<JokerChestSkuData>(
                        skuId).JokerType;

                    // Same golden-chest test as GetRewardTypeExt, so the name and the subtype
                    // always agree.
                    return pickType == "GOLDEN_JOKER_CHEST" ? "Golden Joker" : "Joker";
                }

                case SkuId.GoldenWheelSpin:
                {
                    return "Golden Wheel";
                }

                case SkuId.Wheel:
                {
                    return "Wheel";
                }
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Returns the same rewards instance so calls can be chained.
        /// </summary>
        public static SkuRewards AttachWithGroupedSku(this SkuRewards rewards,
            IGroupSkuIdProvider groupSkuIdProvider,
            IGroupedSkuTypeProvider groupedSkuTypeProvider,
            FilledSkuModel filledSkuModel)
        {
            // A SKU in any group goes through the type provider, and the model is split into its
            // data, result and multiplier.
            if (groupSkuIdProvider.IsSkuIdIsUnderAnyGroup(filledSkuModel.SkuId))
            {
                rewards.AttachRewardWithGroupedSkuTypeProvider(
                    filledSkuModel.SkuId,
                    filledSkuModel.Data,
                    filledSkuModel.RewardResultData,
                    filledSkuModel.Multiplier, groupedSkuTypeProvider);

                return rewards;
            }

            // An ungrouped SKU is stored as the whole FilledSkuModel under its SkuId.
            rewards.AttachReward(
                filledSkuModel.SkuId,
                filledSkuModel);

            return rewards;
        }

        /// <summary>
        /// The suffix test ignores case, but the original casing is kept in the result. For
        /// example, "Mega Chest" has length 10; removing the 5 characters of "CHEST" leaves "Mega
        /// ", and Trim gives "Mega".
        /// </summary>
        private static string TrimChestName(ChestInfo chestInfo)
        {
            if(chestInfo.Name.ToUpperInvariant().EndsWith("CHEST"))
            {
                return chestInfo.Name.Substring(0, chestInfo.Name.Length - "CHEST".Length).Trim();
            }

            return chestInfo.Name;
        }

        /// <summary>
        /// Same rule as the chest name with "BOX". For example, "Rare box" becomes "Rare". A name
        /// that is only "Box" becomes an empty string.
        /// </summary>
        private static string TrimBoxName(BoxBenefitInfo boxInfo)
        {
            if(boxInfo.Name.ToUpperInvariant().EndsWith("BOX"))
            {
                return boxInfo.Name.Substring(0, boxInfo.Name.Length - "BOX".Length).Trim();
            }

            return boxInfo.Name;
        }

        /// <summary>
        /// Plain Coins take precedence. The blast coins are read only when no Coins reward exists,
        /// and the two are never added together. Missing data for the chosen SKU yields 0.
        /// </summary>
        public static long GetCoinsAmountExt(this SkuRewards rewards)
        {
            if (rewards.ExistingRewards.Contains(SkuId.Coins))
            {
                return rewards.GetRewardByType<CoinsSkuData>(SkuId.Coins)?.Amount ?? 0;
            }

            if (rewards.ExistingRewards.Contains(SkuId.BlastRewardCoinsWithOneOffMultiplier))
            {
                return (long) (rewards.GetRewardByType<BlastRewardCoinsWithOneOffMultiplierSkuData>(SkuId.BlastRewardCoinsWithOneOffMultiplier)?.CoinsAmount ?? 0);
            }

            return 0;
        }

        /// <summary>
        /// Collectibles is checked before CollectiblesPackageAsync, so it wins when both are
        /// present. When neither is present, FirstOrDefault returns the default.
        /// </summary>
        public static ChestInfo GetCollectibleInfoExt(this SkuRewards rewards)
        {
            return (from x in new[]
                    {
                        SkuId.Collectibles,
                        SkuId.CollectiblesPackageAsync
                    }
                    where rewards.ExistingRewards.Contains(x)
                    select rewards.GetRewardByType<ChestInfo>(x))
                .FirstOrDefault();
        }

        public static bool ContainsReward(this SkuRewards rewards, SkuId sku)
        {
            return rewards.ExistingRewards.Contains(sku);
        }

        public static bool ContainsCoins(this SkuRewards rewards)
        {
            return rewards.ContainsAnyRewards(SkuId.Coins, SkuId.BlastRewardCoinsWithOneOffMultiplier);
        }
        
        public static bool ContainsCollectiblesChest(this SkuRewards rewards)
        {
            return rewards.ContainsAnyRewards(SkuId.Collectibles, SkuId.CollectiblesPackageAsync);
        }

        /// <summary>
        /// An empty SKU list gives false. Otherwise the result is true as soon as any listed SKU is
        /// present.
        /// </summary>
        private static bool ContainsAnyRewards(this SkuRewards rewards, params SkuId[] skuIds)
        {
            return skuIds.Length != 0 && skuIds.Any(rewards.ContainsReward);
        }

        public static SkuRewards AttachCoinsReward(this SkuRewards rewards, long coinsAmount)
        {
            return rewards.AttachReward(SkuId.Coins, new CoinsSkuData { Amount = coinsAmount });
        }

        /// <summary>
        /// Every link in the chain is null-checked, so this returns null when the data, the reward,
        /// the option list or its first entry is missing. It is never treated as an error.
        /// </summary>
        public static MultiplierOption GetReward(this BonusMultiplierSkuData bonusMultiplierSkuData)
        {
            return bonusMultiplierSkuData?.Multiplier_reward?.Options?.FirstOrDefault();
        }

        /// <summary>
        /// GetReward also handles a null receiver, so calling this on null data returns 0.
        /// </summary>
        public static double GetRewardValue(this BonusMultiplierSkuData bonusMultiplierSkuData)
        {
            if (bonusMultiplierSkuData.GetReward() == null)
            {
                return 0;
            }

            return bonusMultiplierSkuData.GetReward().Value;
        }

        /// <summary>
        /// Same null rules as GetRewardValue, giving 0 milliseconds when there is no option.
        /// </summary>
        public static long GetRewardDurationInMillis(this BonusMultiplierSkuData bonusMultiplierSkuData)
        {
            if (bonusMultiplierSkuData.GetReward() == null)
            {
                return 0;
            }

            return bonusMultiplierSkuData.GetReward().DurationInMillis;
        }

        public static bool ContainsReelTravelersSpeedBooster(this SkuRewards rewards)
        {
            return rewards.ContainsAnyRewards(SkuId.ReelTravelersBooster);
        }
        
        /// <summary>
        /// Wraps the gift as a one-option BonusMultiplierSkuData so it can be read through
        /// GetRewardValue and GetRewardDurationInMillis. For example, Value 2 and Duration 3600000
        /// come back as 2 and 3600000. A null gift gives null.
        /// </summary>
        public static BonusMultiplierSkuData ToBonusMultiplierSkuData(this DoubleCoinsGiftSkuData doubleCoinsGiftSkuData)
        {
            if (doubleCoinsGiftSkuData == null)
            {
                return null;
            }
            
            return new BonusMultiplierSkuData
            {
                Multiplier_reward = new MultiplierReward
                {
                    Options = new List<MultiplierOption>
                    {
                        new MultiplierOption
                        {
                            Value = doubleCoinsGiftSkuData.Value,
                            DurationInMillis = doubleCoinsGiftSkuData.Duration
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Same one-option wrapping for the express bonus value and its millisecond duration. A
        /// null input gives null.
        /// </summary>
        public static BonusMultiplierSkuData ToExpressBonusMultiplierSkuData(this ExpressBonusSkuData expressBonusSkuData)
        {
            if (expressBonusSkuData == null)
            {
                return null;
            }
            
            return new BonusMultiplierSkuData
            {
                Multiplier_reward = new MultiplierReward
                {
                    Options = new List<MultiplierOption>
                    {
                        new MultiplierOption
                        {
                            Value = expressBonusSkuData.Value,
                            DurationInMillis = expressBonusSkuData.Duration
                        }
                    }
                }
            };
        }
    }
}
