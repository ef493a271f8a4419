/*
 * Wraps boost icon states keyed by int; the dictionary is set once in the constructor and exposed
 * read-only.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class BoostOfferPurchaseBenefit : IOfferBenefit
    {
        public IDictionary<int, BoostBenefitIconState> BoostStates { get; }

        public BoostOfferPurchaseBenefit(IDictionary<int, BoostBenefitIconState> boostStates)
        {
            BoostStates = boostStates;
        }
        
    }
}
