/*
 * Offer benefit holding ScratchCardBenefitIconState values keyed by int. The constructor keeps the
 * caller's dictionary reference, so later edits to it show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class ScratchCardBenefit : IOfferBenefit
    {
        public IDictionary<int, ScratchCardBenefitIconState> IconStates { get; }
        
        public ScratchCardBenefit(IDictionary<int, ScratchCardBenefitIconState> iconStates)
        {
            IconStates = iconStates;
        }
    }
}
