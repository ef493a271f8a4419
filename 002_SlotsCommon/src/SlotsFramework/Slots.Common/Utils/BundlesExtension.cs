/*
 * Turns payment bundle data from its raw wire shape into typed SKU objects. Bundle dictionaries
 * keyed by numeric strings are re-keyed by SkuId; they either share the original BundleDetails or
 * copy them into new instances. In payment pages, each bundle item's JObject sku data is
 * deserialized into a type chosen from SkuDataMap. In the newer path the grouped-SKU parsing
 * service is the fallback, and the raw value is kept in OriginalSkuData. Cacheability of a SKU is
 * read from a NonCacheableAttribute on its SkuId enum field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.SkuData;
using Slots.Common.API.Model.Challenges2;
using Slots.Common.API.Model.ScratchService.DTO;
using Slots.Common.Payments.GroupedSku.Parsing;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.Model.Payment;
using Monosyne.Ext;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon.SkuModel;
using XLog;

namespace Slots.Common.Utils
{
    public static class BundlesExtension
    {
        /// <summary>
        /// Maps each SkuId to the type its JObject data is deserialized into; several ids share one
        /// type, such as AmountSkuData or BonusMultiplierSkuData. An id missing here is parsed only
        /// by the grouped service in the newer path and is left raw by the old one.
        /// </summary>
        private static readonly IDictionary<SkuId, Type> SkuDataMap = new Dictionary<SkuId, Type>
        {
            {SkuId.Coins, typeof(CoinsSkuData)},
            {SkuId.Promocode, typeof(PromocodeSkuData)},
            {SkuId.XpMultiplier, typeof(XpMultiplierSkuData)},
            {SkuId.DoubleCoinsGift, typeof(DoubleCoinsGiftSkuData)},
            {SkuId.DoubleCoinsGiftMultiplier, typeof(BonusMultiplierSkuData)},
            {SkuId.MegaBonus, typeof(MegaBonusSkuData)},
            {SkuId.ExtraPicks, typeof(ExtraPicksSkuData)},
            {SkuId.BoostReward, typeof(BoostRewardSkuData)},
            {SkuId.Collectibles, typeof(CollectiblesSkuData)},
            {SkuId.CollectiblesPackageAsync, typeof(CollectiblesSkuData)},
            {SkuId.CraftingPackage, typeof(CraftingSkuData)},
            {SkuId.JokerChest, typeof(JokerChestSkuData)},
            {SkuId.NewExtraPicks, typeof(NewExtraPicksSkuData)},
            {SkuId.Cashback, typeof(CashbackSkuData)},
            {SkuId.GuardianUpgradedPrize, typeof(GuardianUpgradedPrizeSkuData)},
            {SkuId.ExpressBonusMultiplier, typeof(ExpressBonusSkuData)},
            {SkuId.ExpressTurboBonusMultiplier, typeof(BonusMultiplierSkuData)},
            {SkuId.TreatPoints, typeof(TreatPointsSkuData)},
            {SkuId.BlastRewardCoinsWithOneOffMultiplier, typeof(BlastRewardCoinsWithOneOffMultiplierSkuData)},
            {SkuId.Wheel, typeof(WheelSkuData)},
            {SkuId.MultipleWheels, typeof(MultipleWheelSkuData)},
            {SkuId.PetProgressBoost, typeof(PetProgressBoostSkuData)},
            {SkuId.MachineFreeSpins, typeof(MachineFreeSpinsSkuData)},
            {SkuId.CraftingJokerBox, typeof(CraftingJokerBoxSkuData)},
            {SkuId.ExpressSuperBonus, typeof(ExpressSuperBonusSkuData)},
            {SkuId.ExternalBonusGame, typeof(ExternalBonusGameSkuData)},
            {SkuId.DigitDashBooster, typeof(DigitDashBoosterSkuData)},
            {SkuId.PetAccessory, typeof(PetAccessorySkuData)},
            {SkuId.PalaceRoomItem, typeof(PalaceRoomItemSkuData)},
            {SkuId.PalaceGoldies, typeof(AmountSkuData)},
            {SkuId.PalaceLeaves, typeof(AmountSkuData)},
            {SkuId.PalaceMasks, typeof(AmountSkuData)},
            {SkuId.PalaceScapesBox, typeof(PalaceScapesBoxSkuData)},
            {SkuId.DoubleGoldies, typeof(BonusMultiplierSkuData)},
            {SkuId.DoubleLeavesBonus, typeof(BonusMultiplierSkuData)},
            {SkuId.QuestBarPoints, typeof(Challenges2BarDataResponse)},
            {SkuId.GamePassActivation, typeof(GamePassSkuData)},
            {SkuId.SnapsBoosters, typeof(AmountSkuData)},
            {SkuId.GoldenWheelSpin, typeof(GoldenWheelSkuData)},
            {SkuId.PlayAfterPurchase, typeof(PlayAfterPurchaseSkuData)},
            {SkuId.ReelTravelersBooster, typeof(ReelTravelersBoosterSkuData)},
            {SkuId.AlbumLuckyItem, typeof(AlbumLuckyItemSkuReward)},
            {SkuId.ExtraPrize, typeof(ExtraPrizeSkuData)},
            {SkuId.PrizePickerBalls, typeof(AmountSkuData)},
            {SkuId.LegionsRewardItem, typeof(AmountSkuData)},
            {SkuId.SkinSpin, typeof(SkinSpinSkuData)},
            {SkuId.SkuBox, typeof(SkuBoxSkuData)},
            {SkuId.Subscription, typeof(SubscriptionSkuData)},
            {SkuId.CraftingPointsBooster, typeof(CraftingPointsBoosterSkuData)},
            {SkuId.TipJarCoins, typeof(AmountSkuData)},
            {SkuId.Tokens, typeof(AmountSkuData)},
            {SkuId.BaseGameSku, typeof(BaseGameSkuData)},
            {SkuId.PrizePursuit, typeof(PrizePursuitSkuReward)},
            {SkuId.ScratchCard, typeof(ScratchCardSkuData)},
            {SkuId.PetLevelResetExtraTime, typeof(PetLevelResetExtraTimeSkuData)},
            {SkuId.StdTiles, typeof(AmountSkuData)},
            {SkuId.CoinDozerChips, typeof(AmountSkuData)},
            {SkuId.Gems, typeof(AmountSkuData)},
            {SkuId.CoinDozerWallsBooster, typeof(AmountSkuData)},
            {SkuId.SlotFactoryCrates, typeof(AmountSkuData)},
            {SkuId.HatchingGift, typeof(HatchingGiftSkuData)},
            {SkuId.TogaTokens, typeof(AmountSkuData)},
            {SkuId.TogaTokensMultiplier, typeof(TogaTokensMultiplierSkuData)}
        };


        private static readonly Logger Log = LogManager.Default.GetLogger("BundlesExtension");

        /// <summary>
        /// Checks if BundleItems keys is valid and returns them keyed by SkuId
        /// </summary>
        /// <param name="bundleItems">Original bundle items</param>
        /// <param name="groupSkuIdProvider">Grouped sku provider that define grouped SKUs by path to it</param>
        /// <returns></returns>
        [Obsolete("Needs to be replaced with clone bundle service")]
        public static Dictionary<SkuId, BundleDetails> ToBundleItems(this Dictionary<string, BundleDetails> bundleItems,
            IGroupSkuIdProvider groupSkuIdProvider)
        {
            // Values are the same BundleDetails instances as the input, so changes made through
            // either dictionary are seen by both.
            var items = new Dictionary<SkuId, BundleDetails>();

            foreach (var bundleItem in bundleItems)
            {
                // A key is kept if it names a known SkuId or if the grouped-SKU provider
                // recognises its number; int.Parse throws FormatException for a non-numeric key
                // before the skip below is reached.
                var isParsingSuccessful =
                    bundleItem.Key.ParseValuedEnum<SkuId>(SkuId.Unknown, true) != SkuId.Unknown;
                var isGroupedSku = groupSkuIdProvider.IsSkuIdIsUnderAnyGroup((SkuId) int.Parse(bundleItem.Key));

                if (isParsingSuccessful == false && isGroupedSku == false)
                {
                    Log.Error($"Skipped unsupported SkuId presented in bundle collection: {bundleItem.Key}.");
                    continue;
                }

                // The number is cast directly, so grouped ids that are not declared SkuId members
                // still become keys; if two keys parse to the same number, Add throws
                // ArgumentException.
                items.Add((SkuId) int.Parse(bundleItem.Key), bundleItem.Value);
            }

            return items;
        }

        /// <summary>
        /// Checks if BundleItems keys is valid and returns a shallow
        /// clone, for preventing problems with shared data between rewards
        /// </summary>
        /// <param name="bundleItems">Original bundle items</param>
        /// <param name="groupSkuIdProvider">Grouped sku provider that define grouped SKUs by path to it</param>
        /// <returns></returns>
        [Obsolete("Needs to be replaced with clone bundle service")]
        public static Dictionary<SkuId, BundleDetails> CloneBundleItems(this Dictionary<string, BundleDetails> bundleItems,
            IGroupSkuIdProvider groupSkuIdProvider)
        {
            var items = new Dictionary<SkuId, BundleDetails>();

            foreach (var bundleItem in bundleItems)
            {
                // Same key filtering and key conversion as ToBundleItems.
                var isParsingSuccessful =
                    bundleItem.Key.ParseValuedEnum<SkuId>(SkuId.Unknown, true) != SkuId.Unknown;
                var isGroupedSku = groupSkuIdProvider.IsSkuIdIsUnderAnyGroup((SkuId) int.Parse(bundleItem.Key));

                if (isParsingSuccessful == false && isGroupedSku == false)
                {
                    Log.Error($"Skipped unsupported SkuId presented in bundle collection: {bundleItem.Key}.");
                    continue;
                }

                var originalDetails = bundleItem.Value;

                // Only these seven properties go into the new instance, and their values are
                // assigned rather than cloned, so any objects they refer to stay shared with the
                // original.
                var bundleClone = new BundleDetails()
                {
                    Quantity = originalDetails.Quantity,
                    Rewarded = originalDetails.Rewarded,
                    AdditionalData = originalDetails.AdditionalData,
                    PaymentMultiplier = originalDetails.PaymentMultiplier,
                    SaleDiscount = originalDetails.SaleDiscount,
                    QuantityWithoutDiscount = originalDetails.QuantityWithoutDiscount,
                    RewardResult = originalDetails.RewardResult
                };

                items.Add((SkuId) int.Parse(bundleItem.Key), bundleClone);
            }

            return items;
        }

        public static void ParseSkuDataWithGroupedSku<T>(this PaymentPage<T> paymentPage, GroupedSkuDataParsingService groupedSkuDataParsingService)
        {
            // Only a PaymentPage<object> is parsed, and any other T does nothing; the double cast
            // through object lets the compiler accept the conversion.
            if (typeof(T) == typeof(object))
            {
                ParseSkuDataWithGroupedSku((PaymentPage<object>)(object)paymentPage, groupedSkuDataParsingService);
            }
        }

        /// <summary>
        /// Parses SKU data with GroupedSkuDataParsing service
        /// </summary>
        /// <param name="paymentPage">Payment page with bundle items for parsing</param>
        /// <param name="groupedSkuDataParsingService">Grouped sku parser that will help in case of grouped sku ids</param>
        public static void ParseSkuDataWithGroupedSku(this PaymentPage<object> paymentPage,
            GroupedSkuDataParsingService groupedSkuDataParsingService)
        {
            if (paymentPage == null)
            {
                return;
            }

            foreach (var option in paymentPage.Options)
            {
                // Each option's Bundle and BundleItems are dereferenced without null checks.
                foreach (var bundleItem in option.Bundle.BundleItems)
                {
                    // Keeps the raw value before replacing it; running this twice on one page
                    // would store the already-parsed object as OriginalSkuData.
                    bundleItem.OriginalSkuData = bundleItem.SkuData;
                    bundleItem.SkuData =
                        ParseSkuDataWithGroupedSku((SkuId) bundleItem.SkuId, bundleItem.SkuData, groupedSkuDataParsingService);
                }
            }
        }

        public static object ParseSkuDataWithGroupedSku(this SkuId skuId, object originalSkuData,
            GroupedSkuDataParsingService groupedSkuDataParsingService)
        {
            // On failure a warning is logged and the raw data is returned unchanged, even if the
            // grouped service produced some other output.
            if (TryParseSkuDataWithGroupedSku(skuId, originalSkuData, groupedSkuDataParsingService, out var parsedData))
            {
                return parsedData;
            }

            Log.Warn($"Unknown #{skuId} SKU with data: {originalSkuData}");
            return originalSkuData;
        }

        public static bool TryParseSkuDataWithGroupedSku(this SkuId skuId, object originalSkuData,
            GroupedSkuDataParsingService groupedSkuDataParsingService, out object parsedData)
        {
            // Only JObject data is parsed; anything else, including data already parsed, returns
            // false with the input unchanged.
            if (originalSkuData is JObject jObject)
            {
                // The static map is checked before the grouped service, so an id present in both
                // is parsed with the mapped type.
                if (SkuDataMap.TryGetValue(skuId, out var skuDataType))
                {
                    // ToObject builds an instance of the mapped type with Json.NET's default
                    // serializer and can throw if the JSON does not fit that type.
                    parsedData = jObject.ToObject(skuDataType);
                    return true;
                }

                // Both the success flag and the output come straight from the grouped service.
                var result = groupedSkuDataParsingService.TryParseSkuDataBySkuId(skuId, originalSkuData, out var parsedSkuData);
                parsedData = parsedSkuData;
                return result;
            }

            parsedData = originalSkuData;
            return false;
        }

        [Obsolete("Do not use old parsing method, its not allows you to cover cases with grouped sku ids")]
        public static void ParseSkuData<T>(this PaymentPage<T> paymentPage)
        {
            if (typeof(T) == typeof(object))
            {
                // As in the grouped version, only T = object is handled.
                ParseSkuData((PaymentPage<object>) (object) paymentPage);
            }
        }

        [Obsolete("Do not use old parsing method, its not allows you to cover cases with grouped sku ids")]
        public static void ParseSkuData(this PaymentPage<object> paymentPage)
        {
            if (paymentPage == null)
            {
                return;
            }

            foreach (var option in paymentPage.Options)
            {
                foreach (var bundleItem in option.Bundle.BundleItems)
                {
                    bundleItem.OriginalSkuData = bundleItem.SkuData;
                    bundleItem.SkuData = ParseSkuData((SkuId) bundleItem.SkuId, bundleItem.SkuData);
                }
            }
        }

        [Obsolete("Do not use old parsing method, its not allows you to cover cases with grouped sku ids")]
        public static object ParseSkuData(this SkuId skuId, object originalSkuData)
        {
            // Same fallback as the grouped version: a warning, then the raw data.
            if (TryParseSkuData(skuId, originalSkuData, out var parsedData))
            {
                return parsedData;
            }

            Log.Warn($"Unknown #{skuId} SKU with data: {originalSkuData}");
            return originalSkuData;
        }

        [Obsolete("Do not use old parsing method, its not allows you to cover cases with grouped sku ids")]
        public static bool TryParseSkuData(this SkuId skuId, object originalSkuData, out object parsedData)
        {
            // Same flow as the grouped version but with SkuDataMap as the only source of types;
            // ids not in the map stay raw.
            if (originalSkuData is JObject jObject && SkuDataMap.TryGetValue(skuId, out var skuDataType))
            {
                parsedData = jObject.ToObject(skuDataType);
                return true;
            }

            parsedData = originalSkuData;
            return false;
        }

        public static bool IsCacheable(this SkuId skuId)
        {
            // Looks up the enum field named by skuId.ToString(). A value with no declared member
            // gives a numeric string and no field, so it counts as cacheable, as does any member
            // without NonCacheableAttribute.
            return typeof(SkuId).GetTypeInfo().GetDeclaredField(skuId.ToString())
                       ?.GetCustomAttribute<NonCacheableAttribute>() == null;
        }

        /// <summary>
        /// Checks if collection of SkuModels contains non cacheable items
        /// </summary>
        /// <param name="skuModels"></param>
        /// <returns>True if collection is not empty and contains only cacheable items</returns>
        public static bool IsCacheable(this List<FilledSkuModel> skuModels)
        {
            // A null or empty list counts as not cacheable, and a single non-cacheable item makes
            // the whole list non-cacheable.
            return skuModels.IsNullOrEmpty() == false && skuModels.All(t => t.SkuId.IsCacheable());
        }
    }
}
