/*
 * Offer benefit holding CraftingPointsBoosterBenefitsIconState values keyed by int. The
 * constructor stores the passed dictionary reference as is, without copying or null checking.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class CraftingPointsBoosterBenefit: IOfferBenefit
    {
        public IDictionary<int, CraftingPointsBoosterBenefitsIconState>IconStates { get; }
        public CraftingPointsBoosterBenefit(IDictionary<int, CraftingPointsBoosterBenefitsIconState>iconStates)
        {
            IconStates = iconStates;
        }
    }
}
