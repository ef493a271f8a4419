/*
 * Offer benefit holding CraftingJokerBoxBenefitIconState values keyed by int. The constructor
 * keeps the caller's dictionary reference, so later changes to it show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class CraftingJokerBoxBenefit : IOfferBenefit
    {
        public IDictionary<int, CraftingJokerBoxBenefitIconState> BoxInfos { get; }
        
        public CraftingJokerBoxBenefit(IDictionary<int, CraftingJokerBoxBenefitIconState> info)
        {
            BoxInfos = info;
        }
    }
}
