/*
 * Shared contract for rolling-offer popups: a content view with a bool result that exposes its
 * content node, a background placeholder, a buy-click event, a timer slot, and benefit and tooltip
 * controllers passed in as two lists.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public interface IRollingOfferBase : IContentViewWithResult<bool>
    {
        ContainerNode PopupContent { get; }
        event Action BuyBtnClicked;
        ContainerNode GetBgPlaceholder();
        void AddTimer(RollingOfferTimerUiControl timer);
        void AddBenefitControllers(IList<IBenefitsController> benefitsControllers, IList<IBenefitsTooltipController> tooltipControllers);
    }
}
