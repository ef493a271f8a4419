/*
 * Offer benefit holding PetProgressBoostBenefitIconState values keyed by int. The constructor
 * stores the passed dictionary reference as is, without copying or null checking.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class PetProgressBoostBenefit: IOfferBenefit
    {
        public IDictionary<int, PetProgressBoostBenefitIconState>PetProgressBoost { get; }
        public PetProgressBoostBenefit(IDictionary<int, PetProgressBoostBenefitIconState>petProgressBoost)
        {
            PetProgressBoost = petProgressBoost;
        }
    }
}
