/*
 * Offer benefit holding SlotFactoryCratesBenefitIconState values keyed by int. The constructor
 * keeps the caller's dictionary reference, so later edits to it show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class SlotFactoryCratesBenefit: IOfferBenefit
    {
        public IDictionary<int, SlotFactoryCratesBenefitIconState> IconStates { get; }
        public SlotFactoryCratesBenefit(IDictionary<int, SlotFactoryCratesBenefitIconState> iconStates)
        {
            IconStates = iconStates;
        }
    }
}
