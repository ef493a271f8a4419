/*
 * Contract for a benefits popup view that yields a Monosyne.Unit result and raises parameterless
 * events for its buy and info buttons.
 */
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne.Models;
using Slots.Common.API.Model.BoostMode;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.BoostMode.BenefitsPopupItems
{
    public interface IBenefitsPopup : IContentViewWithResult<Monosyne.Unit>
    {
        event Action BuyButtonClicked;

        event Action InfoButtonClicked;
        void SetBenefitMultiplier(BoostableFeature feature, int multiplier, BoostType boostType);
        /// <summary>
        /// Returns a Task, so callers should await it before relying on the feature icon being set.
        /// </summary>
        Task SetBoostableFeatureIcon(BoostInfo boostInfo);
        void AddBenefitIcons(BenefitIconsUiControl benefitIcons);
    }
}
