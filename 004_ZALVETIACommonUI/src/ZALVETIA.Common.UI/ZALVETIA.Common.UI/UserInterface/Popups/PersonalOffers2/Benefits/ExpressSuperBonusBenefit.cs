/*
 * Wraps express super bonus icon states keyed by int; the dictionary is stored as passed at
 * construction and exposed read-only.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class ExpressSuperBonusBenefit : IOfferBenefit
    {
        public IDictionary<int, ExpressSuperBonusBenefitIconState> ExpressSuperBonusStates { get; }

        public ExpressSuperBonusBenefit(IDictionary<int, ExpressSuperBonusBenefitIconState> expressSuperBonusStates)
        {
            ExpressSuperBonusStates = expressSuperBonusStates;
        }
    }
}
