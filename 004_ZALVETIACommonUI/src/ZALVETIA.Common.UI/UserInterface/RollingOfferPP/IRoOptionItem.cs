/*
 * Contract for one offer option item. It takes benefit and tooltip controllers, then in
 * PostInitialize gets images keyed by BackgroundType, a RollingOfferStates value, benefit states,
 * its index among numberOfOptions, quantity, cost and a buy-click callback.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using Slots.Common.Models;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public interface IRoOptionItem
    {
        void AddBenefitControllers(IBenefitsController benefitsController, IBenefitsTooltipController tooltipController);
        void PostInitialize(IDictionary<BackgroundType, WebImageNode> images, RollingOfferStates state, List<IBenefitIconState> benefitsStates, int numberOfOptions, int index, double quantity, double cost, Action buyButtonClicked, bool showInitialTooltip);
    }
}
