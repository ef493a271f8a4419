/*
 * Wraps Trs icon states keyed by int; the dictionary is assigned once in the constructor and
 * exposed read-only.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class TrsOfferBenefit : IOfferBenefit
    {
        public IDictionary<int, TrsBenefitIconState> TrsPoints { get; }

        public TrsOfferBenefit(IDictionary<int, TrsBenefitIconState> trsPoints)
        {
            TrsPoints = trsPoints;
        }
    }
}
