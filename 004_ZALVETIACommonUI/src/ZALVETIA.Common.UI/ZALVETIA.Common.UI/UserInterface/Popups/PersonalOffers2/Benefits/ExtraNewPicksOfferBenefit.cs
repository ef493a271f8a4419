/*
 * Offer benefit holding NewExtraPicksBenefitIconState values keyed by int and exposed as
 * ExtraWheels. The constructor keeps the caller's dictionary reference without copying it.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class ExtraNewPicksOfferBenefit : IOfferBenefit
    {
        public IDictionary<int, NewExtraPicksBenefitIconState> ExtraWheels { get; }

        public ExtraNewPicksOfferBenefit(IDictionary<int, NewExtraPicksBenefitIconState> extraWheels)
        {
            ExtraWheels = extraWheels;
        }
    }
}
