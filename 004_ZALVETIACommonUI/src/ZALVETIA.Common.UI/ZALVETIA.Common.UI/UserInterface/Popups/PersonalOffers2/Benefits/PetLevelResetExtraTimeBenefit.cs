/*
 * Offer benefit holding PetExtraTimeBenefitIconState values keyed by int and exposed as
 * IconStates. The constructor keeps the caller's dictionary reference without copying or null
 * checking.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class PetLevelResetExtraTimeBenefit : IOfferBenefit
    {
        public IDictionary<int, PetExtraTimeBenefitIconState> IconStates { get; }

        public PetLevelResetExtraTimeBenefit(IDictionary<int, PetExtraTimeBenefitIconState> petLevelResetExtraTimeStates)
        {
            IconStates = petLevelResetExtraTimeStates;
        }
    }
}
