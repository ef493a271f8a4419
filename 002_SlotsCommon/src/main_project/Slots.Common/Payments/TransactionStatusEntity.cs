/*
 * Holds the transaction status data attached to a payment's Extra: server status text and errors,
 * cost, flags, and one SKU data object per reward kind. It has no behavior of its own. Buy reads
 * RewardBundles from it on verified success; the other properties are read elsewhere.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.ScratchService.DTO;
using Slots.Common.API.Model.SkuData;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments
{
    public class TransactionStatusEntity
    {
        public string Status { get; set; }
        public string Message { get; set; }
        public string TransactionTicket { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Cost is a double here, while PaymentInfo.ProductCost is filled from CurrencyInfoBase,
        /// not from this value.
        /// </summary>
        public double Cost { get; set; }
        public int PaymentPageTypeId { get; set; }
        public bool MgapAvailable { get; set; }
        public string Error { get; set; }
        /// <summary>
        /// Keyed by SkuId. Buy copies this dictionary reference as-is into
        /// PaymentInfo.RewardBundles after a verified purchase, so a null here becomes null there.
        /// </summary>
        public Dictionary<SkuId, BundleDetails> RewardBundles { get; set; }
        public XpMultiplierSkuData XpMultiplierData { get; set; }
        public MegaBonusSkuData MegaBonusData { get; set; }
        public ExtraPicksSkuData ExtraPicks { get; set; }
        public NewExtraPicksSkuData NewExtraPicks { get; set; }
        /// <summary>
        /// BonusMultiplierSkuData is also the type of DoubleStarsSkuData and DoubleLeavesSkuData,
        /// so only the property name tells these rewards apart.
        /// </summary>
        public BonusMultiplierSkuData DoubleCoinsGiftData { get; set; }
        public bool Mgap2Purchased { get; set; }
        public TreatPointsSkuData TreatPointsSkuData { get; set; }
        public PetProgressBoostSkuData PetProgressBoostSkuData { get; set; }
        public MachineFreeSpinsSkuData MachineFreeSpinsSkuData { get; set; }
        public MaasMachineFeatureSkuData MaasMachineFreeSpinsSkuData { get; set; }
        public CraftingJokerBoxSkuData CraftingJokerBoxSkuData { get; set; }
        public WheelSkuData WheelSkuData { get; set; }
        public MultipleWheelSkuData MultipleWheelSkuData { get; set; }
        public ExpressSuperBonusSkuData ExpressSuperBonusSkuData { get; set; }
        public ExternalBonusGameSkuData ExternalBonusGameSkuData { get; set; }
        public DigitDashBoosterSkuData DigitDashBoosterSkuData { get; set; }
        public PetAccessorySkuData PetAccessorySkuData { get; set; }
        public CashbackSkuData CashbackSkuData { get; set; }
        public BonusMultiplierSkuData DoubleStarsSkuData { get; set; }
        public BonusMultiplierSkuData DoubleLeavesSkuData { get; set; }
        /// <summary>
        /// AmountSkuData is shared by several properties in this class, including
        /// PalaceStarsSkuData, TokensSkudata, GemsSkuData and TogaTokensSkuData; each is a separate
        /// value chosen by property name.
        /// </summary>
        public AmountSkuData SnapsBoostersSkuData { get; set; }
        public GamePassSkuData GamePassSkuData { get; set; }
        public bool HasGoldenWheelReward { get; set; }
        public ReelTravelersBoosterSkuData ReelTravelersBoosterSkuData { get; set; }
        public AlbumLuckyItemSkuReward AlbumLuckyItemSkuData { get; set; }
        public PrizePursuitSkuReward PrizePursuitSkuData { get; set; }
        public SkinSpinSkuData SkinSpinSkuData { get; set; }
        public SkuBoxSkuData SkuBoxSkuData { get; set; }
        public AmountSkuData PalaceStarsSkuData { get; set; }
        public AmountSkuData TokensSkudata { get; set; }
        public AmountSkuData TipJarCoinsSkuData { get; set; }
        public BaseGameSkuData BaseGameSkuData { get; set; }
        public ScratchCardSkuData ScratchCardSkuData { get; set; }
        public PetLevelResetExtraTimeSkuData PetLevelResetExtraTimeSkuData { get; set; }
        public AmountSkuData StdTilesSkuData { get; set; }
        public AmountSkuData CoinDozerChipsSkuData { get; set; }
        public AmountSkuData SlotFactoryCratesSkuData { get; set; }
        public AmountSkuData GemsSkuData { get; set; }
        public AmountSkuData TogaTokensSkuData { get; set; }
    }
}
