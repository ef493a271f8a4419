/*
 * Carries boost indicator controls keyed by int, which the rolling popup looks up by the
 * PageAttributeId of the picked option, plus the BoostType that selects the buy button state.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.UserInterface.BoostMode.Indicator;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class BoostOfferBenefit : IOfferBenefit
    {
        public IDictionary<int, BoostIndicatorBaseUiControl> BoostUiControls { get; }
        public BoostType Type { get; }

        public BoostOfferBenefit(IDictionary<int, BoostIndicatorBaseUiControl> uiControls, BoostType type)
        {
            BoostUiControls = uiControls;
            Type = type;
        }
    }
}
