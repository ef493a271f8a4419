/*
 * One offer option item that owns a UiControl, holds an Option<object> and raises
 * AcceptOfferClicked with an Option<object> argument. PostInitialize hands it its option,
 * controllers and layout details. Further calls update button texts and state, show reward
 * benefits, refresh a boost indicator, and set up benefit and base game SKU widgets.
 */
using System;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.BoostMode.Indicator;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Payments;
using Slots.Common.BaseGameSku;
using Slots.Common.MachinePurchase;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2
{
    public interface IPoOptionItem : IDisposable
    {
        event Action<Option<object>> AcceptOfferClicked;

        UiControl UiControl { get; }
        
        Option<object> Option { get; }
        void UpgradePrize(string FreeButtonText, string BuyButtonText);

        // AB_PAYMNTS-5755
        void SetOptionButtonState(string FreeButtonText, string BuyButtonText, bool hasUpgradeOption);
        /// <summary>
        /// buildBenefitsFunc is a Func, so the icon state list is produced when it is invoked
        /// rather than passed in ready-made. optionNumber and totalOptionsCount give this item's
        /// position among the options.
        /// </summary>
        void PostInitialize
        (
            Option<object> option,
            IBenefitsController benefitsController,
            IBenefitsTooltipController tooltipController,
            Func<System.Collections.Generic.IList<IBenefitIconState>> buildBenefitsFunc,
            ContainerNode tooltipHolder,
            int optionNumber,
            int totalOptionsCount,
            int showIconsLimit,
            bool withTitle
            );
        void ShowRewardBenefits();
        void BoostBenefitUpdate(BoostIndicatorBaseUiControl uiControl, ZALVETIA.Common.Model.BoostMode.Model.BoostType boostType);
        void InitBenefitWidget(IMachineFeaturesBenefitWidgetFactory widgetFactory);

        // AB_PAYMNTS-6292
        void InitBaseGameSkuWidgets(IBaseGameSkuWidgetFactory widgetFactory);
    }
}
