/*
 * Offer benefit holding LuckyItemBenefitIconState values keyed by int. The constructor keeps the
 * caller's dictionary reference, so later edits to it show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class LuckyItemBenefit: IOfferBenefit
    {
        public IDictionary<int, LuckyItemBenefitIconState>IconStates { get; }
        public LuckyItemBenefit(IDictionary<int, LuckyItemBenefitIconState>iconStates)
        {
            IconStates = iconStates;
        }
    }
}
