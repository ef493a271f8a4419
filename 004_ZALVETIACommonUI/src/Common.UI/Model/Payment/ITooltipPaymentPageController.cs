/*
 * Declares the contract for a controller that fills a payment-page gifts tooltip from benefit
 * data, plus the result codes for a purchase popup. Initialize receives the benefit collections
 * together with the GiftsTooltipControl to fill. ToolTipClickedActionList exposes click handlers,
 * and HideTooltip dismisses the tooltip.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.Promocode;
using ZALVETIA.Common.UI.Model.Collectibles.Models;
using ZALVETIA.Common.UI.UserInterface.Popups.Buy.Coins;
using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;
using Slots.Common.API.Model.Palace;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Crafting.Models;

namespace ZALVETIA.Common.UI.Model.Payment
{
    public interface ITooltipPaymentPageController
    {
        /// <summary>
        /// Takes one collection per benefit kind. promotionWheelBenefitInfos is nested, a list of
        /// benefit lists rather than one flat list, and luckyScratchEnabledData pairs a bool flag
        /// with a double.
        /// </summary>
        void Initialize(
            List<bool> vcpEnableList,
            List<PromocodeInfo> promocodes,
            List<int> spList,
            IList<ChestBenefitInfo> chestBenefits,
            IList<BoxBenefitInfo> craftBenefits,
            IList<ScapesBoxBenefitInfo> scapesBoxBenefits,
            IList<ExtraPicksSkuData> extraPicks,
            GiftsTooltipControl tooltip,
            List<XpMultiplierSkuData> xpMultiplierDataList,
            List<MegaBonusSkuData> megaBonusDataList,
            List<BonusMultiplierSkuData> doubleCoinsGiftDataList,
            List<KeyValuePair<bool, double>> luckyScratchEnabledData,
            List<string> jokerChestTypeList,
            IList<StampCardBenefitIndication> stampCardBenefits,
            IList<TreatPointsSkuData> treatPointsData,
            IList<CraftingJokerBoxSkuData> craftJokerBoxData,
            IList<ExpressSuperBonusSkuData> expressSuperBonusData,
            IList<IList<Model.PromotionWheel.IPromotionWheelBenefitInfo>> promotionWheelBenefitInfos,
            IList<ExternalBonusGameSkuData> externalBonusGameData,
            IList<CashbackSkuData> cashbackSkuData,
            IList<bool> goldenWheelRewards,
            IList<AmountSkuData> snapsBoostersSkuData,
            IList<AlbumLuckyItemSkuReward> albumLuckyItemSkuData,
            IList<CraftingPointsBoosterSkuData> craftingPointsBoosterBoxData,
            IList<AmountSkuData> tokensSkuData,
            IList<ProgressiveChestSkuReward> progressiveChestSkuData);

        /// <summary>
        /// Getter only, but the List itself is mutable, so code holding it can add or remove
        /// actions.
        /// </summary>
        List<System.Action> ToolTipClickedActionList { get; }

        void HideTooltip();
    }

    /// <summary>
    /// Undefined comes first, so it is value 0 and the default of any unset PurchasePopupResult
    /// field.
    /// </summary>
    public enum PurchasePopupResult
    {
        Undefined,
        Purchased,
        UserCanceled,
        Error,
    }
}
