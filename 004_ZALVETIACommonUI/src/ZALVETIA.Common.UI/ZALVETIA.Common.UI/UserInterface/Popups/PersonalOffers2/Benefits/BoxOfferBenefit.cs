/*
 * Internal wrapper holding CraftingBenefitIconState values keyed by int, stored exactly as passed
 * in, with no copy and no null check.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    internal class BoxOfferBenefit : IOfferBenefit
    {
        public IDictionary<int, CraftingBenefitIconState> BoxInfos { get; }

        public BoxOfferBenefit(IDictionary<int, CraftingBenefitIconState> info)
        {
            BoxInfos = info;
        }
    }
}
