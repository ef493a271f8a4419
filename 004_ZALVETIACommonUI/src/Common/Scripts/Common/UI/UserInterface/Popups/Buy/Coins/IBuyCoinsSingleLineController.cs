/*
 * Controller contract for one purchase line that exposes the line node and an int-typed radio
 * button item, and declares its own buy and tooltip click events under the same names as the line
 * view's. It sets multiplier, amounts, price and layout. Icon setup is asynchronous and takes 29
 * inputs, from an icon limit and flags to SKU data, benefit templates and an animator; control
 * initialization is asynchronous as well.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Collectibles.Models;
using ZALVETIA.Common.UI.Model.PromotionWheel;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons;
using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using ZALVETIA.Common.UserInterface.Widgets.RadioButton;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Palace;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Crafting.Models;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Buy.Coins
{
    /// <summary>
    /// Создаёт однострочные контролы в попапе "Buy coins"
    /// </summary>
    public interface IBuyCoinsSingleLineController
    {
        event Action BuyButtonClicked;
        event Action IconsTooltipClicked;
        AbstractNode LineControl { get; }
        RadioButtonItem<int> RadioButtonItem { get; }

        /// <summary>
        /// Заполняет список битов и количество иконок для отображения
        /// </summary>
        Task InitializeIconsContainerAsync(
            int maxIconsCount,
            bool vaultPromocodeEnabled,
            int statusPoints,
            ChestBenefitInfo chestBenefitInfo,
            BoxBenefitInfo boxBenefitInfo,
            ScapesBoxBenefitInfo scapesBoxBenefitInfo,
            IReadOnlyList<BenefitIconType> benefitIconTemplate,
            IReadOnlyList<BenefitIconType> bundleIconTemplate,
            IReadOnlyList<BenefitIconType> bundleIconTemplateChests,
            XpMultiplierSkuData xpMultiplierData,
            MegaBonusSkuData megaBonusData,
            BonusMultiplierSkuData doubleCoinsGiftData,
            ExtraPicksSkuData extraPicks,
            TreatPointsSkuData treatPointsSkuData,
            StampCardBenefitIndication stampCardBenefit,
            CraftingJokerBoxSkuData craftingJokerBoxData,
            ExpressSuperBonusSkuData expressSuperBonusData,
            IList<IPromotionWheelBenefitInfo> promotionWheelBenefitInfo,
            ExternalBonusGameSkuData externalBonusGameData,
            CashbackSkuData cashbackSkuData,
            string jokerChestType,
            bool luckyScratchEnabled,
            IExtraFeaturesBenefitAnimator animator,
            bool goldenWheelReward,
            AmountSkuData snapsBoostersSkuData,
            AlbumLuckyItemSkuReward albumLuckyItemSkuData,
            CraftingPointsBoosterSkuData craftingPointsBoosterSkuData,
            AmountSkuData tokensSkuData,
            ProgressiveChestSkuReward progressiveChestSkuData);

        /// <summary>
        /// Takes a long, while the view's Multiplier accepts only a string, so the conversion
        /// happens in the implementation.
        /// </summary>
        void SetMultiplier(long multiplier);
        /// <summary>
        /// The token comes first and twoLines defaults to false, so passing only a token leaves
        /// twoLines false. This method returns void even though the view's double-line switch
        /// returns a Task.
        /// </summary>
        void SetLinesMode(CancellationToken token, bool twoLines = false);
        /// <summary>
        /// amount is a double, and needShortMNotation, withAnimation and xAnimation are independent
        /// flags, so any combination of notation and the two animations can be requested.
        /// </summary>
        void SetAmount(double amount, bool needShortMNotation, bool withAnimation, bool xAnimation);
        void SetAmountWithDiscount(double amountWithDiscount, bool needShortMNotation);
        /// <summary>
        /// SetPrice and SetAmount each take an animation flag, while SetAmountWithDiscount does
        /// not.
        /// </summary>
        void SetPrice(double cost, bool withAnimation);
        Task InitializeControl(CancellationToken cancellationToken);
    }
}
