/*
 * Offer benefit holding GemsBenefitIconState values keyed by int. The constructor stores the
 * caller's dictionary reference, without copying or null checking.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class GemsBenefit : IOfferBenefit
    {
        public IDictionary<int, GemsBenefitIconState> IconStates { get; }
        public GemsBenefit(IDictionary<int, GemsBenefitIconState>iconStates)
        {
            IconStates = iconStates;
        }
    }
}
