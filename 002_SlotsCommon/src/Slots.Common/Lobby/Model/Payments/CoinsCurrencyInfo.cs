/*
 * Coins payment option holding quantities, discount, boost and promocode values. It also has many
 * optional SKU data slots for extra rewards attached to an offer. Ids, cost and product name come
 * from CurrencyInfoBase.
 */
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
    public class CoinsCurrencyInfo : CurrencyInfoBase
    {
        public double rewardAmount { get; set; }
        public double quantity { get; set; }
        public double quantityWithDiscount { get; set; }
        public double promocodeDiscount { get; set; }
        public int discount { get; set; }
        /// <summary>
        /// This is the only virtual property here, so subclasses may override how mgapEnabled is
        /// read or stored.
        /// </summary>
        public virtual bool mgapEnabled { get; set; }
        public bool LuckyScratchEnabled { get; set; }
        public bool boost { get; set; }
        public long boostPriceDelta { get; set; }
        public bool boostAreYouSure { get; set; }
        public long promocodeId { get; set; }
        public JokerChestSkuData JokerChestData { get; set; }
        public CraftingJokerBoxSkuData CraftingJokerBoxData { get; set; }
        public XpMultiplierSkuData XpMultiplierData { get; set; }
        public MegaBonusSkuData MegaBonusData { get; set; }
        public BonusMultiplierSkuData DoubleCoinsGiftData { get; set; }
        public CraftingSkuData CraftingData { get; set; }
        public ExtraPicksSkuData ExtraPicksData { get; set; }
        public NewExtraPicksSkuData NewExtraPicksData { get; set; }
        public WheelSkuData WheelSkuData { get; set; }
        public MultipleWheelSkuData MultipleWheelSkuData { get; set; }
        public TreatPointsSkuData TreatPointsData { get; set; }
        public PetProgressBoostSkuData PetProgressBoostSkuData { get; set; } 
        public CollectiblesSkuData CollectiblesSkuData { get; set; }
        public ExpressSuperBonusSkuData ExpressSuperBonusData { get; set; }
        public ExternalBonusGameSkuData ExternalBonusGameSkuData { get; set; }
        public DigitDashBoosterSkuData DigitDashBoosterSkuData { get; set; }
        public PetAccessorySkuData PetAccessorySkuData { get; set; }
        public CashbackSkuData CashbackSkuData { get; set; }
        public PalaceScapesBoxSkuData PalaceScapesBoxSkuData { get; set; }
        /// <summary>
        /// Several slots share the AmountSkuData type and are told apart only by the property they
        /// are stored in.
        /// </summary>
        public AmountSkuData PalaceGoldiesSkuData { get; set; }
        public AmountSkuData TokensSkuData { get; set; }
        public SkinSpinSkuData SkinSpinSkuData { get; set; }
        public SkuBoxSkuData SkuBoxSkuData { get; set; }
        public AmountSkuData SnapsBoostersSkuData { get; set; }
        
        /// <summary>
        /// Requires positive quantity, quantityWithDiscount and inherited cost, plus a non-negative
        /// discount. For example, quantity 1000, discount 0, quantityWithDiscount 1000 and cost
        /// 4.99 gives true, while cost 0 gives false.
        /// </summary>
        public bool IsValid => quantity > 0 && discount >= 0 && quantityWithDiscount > 0 && cost > 0;
        public bool GoldenWheelRewardEnabled { get; set; }

        public GamePassSkuData GamePassSkuData { get; set; }
        
        public ReelTravelersBoosterSkuData ReelTravelersBoosterSkuData { get; set; }
        public AlbumLuckyItemSkuReward AlbumLuckyItemSkuData { get; set; }
        public SubscriptionSkuData SubscriptionSkuData { get; set; }
        public CraftingPointsBoosterSkuData CraftingPointsBoosterSkuData { get; set; }
        public PrizePursuitSkuReward PrizePursuitSkuData { get; set; }
        /// <summary>
        /// The type name is fully qualified, pointing to the ScratchService DTO namespace.
        /// </summary>
        public API.Model.ScratchService.DTO.ScratchCardSkuData ScratchCardSkuData { get; set; }
        public PetLevelResetExtraTimeSkuData PetLevelResetExtraTimeSkuData { get; set; }
        public AmountSkuData StdTilesSkuData { get; set; }
        public AmountSkuData CoinDozerChipsSkuData { get; set; }
        public AmountSkuData SlotFactoryCratesSkuData { get; set; }
        public AmountSkuData GemsSkuData { get; set; }
    }
}
