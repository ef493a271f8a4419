/*
 * Gathers into one settable bag every input that benefit icon state is built from: the page id and
 * type, the purchase amount, flags, and one sku data object per benefit kind. Nothing here
 * computes or validates. Each property starts at its type default (zero, false or null) until a
 * caller sets it, so consumers must treat a null sku data object as absent. Several benefits share
 * the AmountSkuData type, so only the property name tells them apart.
 */
using ZALVETIA.Common.UI.Model.BenefitIcons;
using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;
using Slots.Common.API.Model.ScratchService.DTO;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Crafting.Models;

namespace ZALVETIA.Common.Model.BenefitIcons
{
	public class BenefitIconsStateParams
	{
		public int PageId { get; set; }

		public bool IsPersonalOffer { get; set; }

		public double PurchaseAmount { get; set; }

		public BenefitIconPageType PageType { get; set; }

		public bool IsDepositBox { get; set; }

		public StampCardBenefitStatus StampCardStatus { get; set; }

		/// <summary>
		/// This count sits beside NewExtraPicksData. Both can be set, and nothing here makes them
		/// agree.
		/// </summary>
		public int ExtraPicksAmount { get; set; }

		public NewExtraPicksSkuData NewExtraPicksData { get; set; }

		public int CollectiblesPackageId { get; set; }

		public long CraftingPackageId { get; set; }

		public JokerChestSkuData JokerChestSkuData { get; set; }

		public bool IsMoreInfoEnabled { get; set; }

		public MoreInfoType MoreInfoType { get; set; }

		public bool SkipSecondaryBenefits { get; set; }

		public TreatPointsSkuData TreatPointsSkuData { get; set; }

		public PetProgressBoostSkuData PetProgressBoostSkuData { get; set; }

		public CraftingJokerBoxSkuData CraftingJokerBoxSkuData { get; set; }

		public WheelSkuData WheelSkuData { get; set; }

		public MultipleWheelSkuData MultipleWheelSkuData { get; set; }

		public ExpressSuperBonusSkuData ExpressSuperBonusSkuData { get; set; }

		public ExternalBonusGameSkuData ExternalBonusGameSkuData { get; set; }

		public DigitDashBoosterSkuData DigitDashBoosterSkuData { get; set; }

		public CashbackSkuData CashbackSkuData { get; set; }

		public PalaceScapesBoxSkuData PalaceScapesBoxSkuData { get; set; }

		/// <summary>
		/// Tokens, tip jar coins, tiles, chips, crates and gems all share AmountSkuData with this
		/// property. Only the property itself distinguishes them.
		/// </summary>
		public AmountSkuData PalaceGoldiesSkuData { get; set; }

		public SkinSpinSkuData SkinSpinSkuData { get; set; }

		public SkuBoxSkuData SkuBoxSkuData { get; set; }

		public bool HasGoldenWheelReward { get; set; }

		public GamePassSkuData GamePassSkuData { get; set; }

		/// <summary>
		/// This is a plain count, unlike most benefits here, which carry a sku data object.
		/// </summary>
		public long SnapsBoostersAmount { get; set; }

		public ReelTravelersBoosterSkuData ReelTravelersBoosterSkuData { get; set; }

		public AlbumLuckyItemSkuReward AlbumLuckyItemSkuData { get; set; }

		public ProgressiveChestSkuReward ProgressiveChestSkuData { get; set; }

		public CraftingPointsBoosterSkuData CraftingPointsBoosterSkuData { get; set; }

		public AmountSkuData TokensSkuData { get; set; }

		public AmountSkuData TipJarCoinsSkuData { get; set; }

		public ScratchCardSkuData ScratchCardSkuData { get; set; }

		public PetLevelResetExtraTimeSkuData PetLevelResetExtraTimeSkuData { get; set; }

		public AmountSkuData StdTilesSkuData { get; set; }

		public AmountSkuData CoinDozerChipsSkuData { get; set; }

		public AmountSkuData SlotFactoryCratesSkuData { get; set; }

		public AmountSkuData GemsSkuData { get; set; }
	}
}
