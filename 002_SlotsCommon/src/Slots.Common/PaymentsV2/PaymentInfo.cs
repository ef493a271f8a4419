/*
 * Carries the per-purchase data for a payment: reward bundles keyed by SKU and many optional typed
 * SKU payloads, each one a settable property. GetSkuData finds a bundle's additional data by SKU
 * and hands it to BundlesExtension for parsing. It returns the parsed object only when that object
 * has the requested type, and null in every other case.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model;
using Slots.Common.API.Model.ScratchService.DTO;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.Utils;

namespace Slots.Common.PaymentsV2
{
    public class PaymentInfo : PaymentInfoBase
    {
        /// <summary>
        /// Each bundle's AdditionalData is the raw payload that GetSkuData parses.
        /// </summary>
        public Dictionary<SkuId, API.Model.Payments.BundleDetails> RewardBundles { get; set; }
        public XpMultiplierSkuData XpMultiplierData { get; set; }
        public MegaBonusSkuData MegaBonusData { get; set; }
        public ExtraPicksSkuData ExtraPicks { get; set; }
        public NewExtraPicksSkuData NewExtraPicks { get; set; }
        public BonusMultiplierSkuData DoubleCoinsGiftData { get; set; }
        public bool Mgap2Purchased { get; set; }
        public TreatPointsSkuData TreatPointsSkuData { get; set; }
        public PetProgressBoostSkuData PetProgressBoostSkuData { get; set; }
        public MachineFreeSpinsSkuData MachineFreeSpinsSkuData { get; set; }
        public MaasMachineFeatureSkuData MaasMachineFreeSpinsSkuData { get; set; }

        public WheelSkuData WheelSkuData { get; set; }
        public MultipleWheelSkuData MultipleWheelSkuData { get; set; }
        public CurrencyInfoBase CurrencyInfo { get; set; }

        /// <summary>
        /// Falls back to 0 when no currency info is set.
        /// </summary>
        public int CurrencyId => CurrencyInfo?.currencyId ?? 0;

        public CraftingJokerBoxSkuData CraftingJokerBoxSkuData { get; set; }
        public ExpressSuperBonusSkuData ExpressSuperBonusSkuData { get; set; }

        public ExternalBonusGameSkuData ExternalBonusGameSkuData { get; set; }

        public DigitDashBoosterSkuData DigitDashBoosterSkuData { get; set; }
        public CashbackSkuData CashbackSkuData { get; set; }

        public PetAccessorySkuData PetAccessorySkuData { get; set; }
        public PetWashMeSkuData PetWashMeSkuData { get; set; }

        public GamePassSkuData GamePassSkuData { get; set; }
        public bool HasGoldenWheelReward { get; set; } = false;
        public ReelTravelersBoosterSkuData ReelTravelersBoosterSkuData { get; set; }
        public AlbumLuckyItemSkuReward AlbumLuckyItemSkuData { get; set; }

        public BonusMultiplierSkuData DoubleStarsSkuData { get; set; }

        public BonusMultiplierSkuData DoubleLeavesSkuData { get; set; }
        public AmountSkuData SnapsBoostersSkuData { get; set; }
        public AmountSkuData PrizePickerBallsSkuData { get; set; }
        public SkuBoxSkuData SkuBoxSkuData { get; set; }
        public SkinSpinSkuData SkinSpinSkuData { get; set; }
        public CraftingPointsBoosterSkuData CraftingPointsBoosterSkuData { get; set; }
        public AmountSkuData PalaceStarsSkuData { get; set; }
        public AmountSkuData TokenSkuData { get; set; }
        public BaseGameSkuData BaseGameSkuData { get; set; }
        public PrizePursuitSkuReward PrizePursuitSkuData { get; set; }
        public ScratchCardSkuData ScratchCardSkuData { get; set; }
        public PetLevelResetExtraTimeSkuData PetLevelResetExtraTimeSkuData { get; set; }
        public AmountSkuData StdTilesSkuData { get; set; }
        public AmountSkuData CoinDozerChipsSkuData { get; set; }
        public AmountSkuData SlotFactoryCratesSkuData { get; set; }
        public AmountSkuData GemsSkuData { get; set; }
        public AmountSkuData TogaTokensSkuData { get; set; }
    }

    public static class PaymentInfoExt
    {
        /// <summary>
        /// T is limited to reference types, so both the as cast and the null default below apply.
        /// </summary>
        public static T GetSkuData<T>(this PaymentInfo pInfo, SkuId skuId) where T : class
        {
            // If RewardBundles is null, skuData is null. If no key matches, FirstOrDefault yields
            // a default pair whose Value is null, and the ?. keeps skuData null instead of
            // throwing.
            var skuData = pInfo.RewardBundles?.FirstOrDefault(sku => sku.Key == skuId).Value?.AdditionalData;
            // The parsed object is cast with as, so an object of a different type gives null
            // rather than an exception.
            if (BundlesExtension.TryParseSkuData(skuId, skuData, out var parsedObject))
                return parsedObject as T;

            // Reached when parsing fails, and default for a class type is null.
            return default(T);
        }
    }
}
