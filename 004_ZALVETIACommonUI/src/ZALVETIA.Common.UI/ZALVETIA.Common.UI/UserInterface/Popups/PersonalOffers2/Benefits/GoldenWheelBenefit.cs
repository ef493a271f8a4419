/*
 * Offer benefit holding GoldenWheelBenefitIconState values keyed by int. The constructor keeps the
 * caller's dictionary reference, so later edits to it show through unchanged.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class GoldenWheelBenefit : IOfferBenefit
    {
        public IDictionary<int, GoldenWheelBenefitIconState> GoldenWheelStates { get; }

        public GoldenWheelBenefit(IDictionary<int, GoldenWheelBenefitIconState> goldenWheelStates)
        {
            GoldenWheelStates = goldenWheelStates;
        }
    }
}
