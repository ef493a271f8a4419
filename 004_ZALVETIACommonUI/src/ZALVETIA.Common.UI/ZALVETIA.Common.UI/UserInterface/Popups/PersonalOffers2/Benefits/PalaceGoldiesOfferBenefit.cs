/*
 * Offer benefit holding PalaceGoldiesBenefitIconState values keyed by int. The constructor keeps
 * the caller's dictionary reference, so later edits to it show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class PalaceGoldiesOfferBenefit : IOfferBenefit
    {
        public IDictionary<int, PalaceGoldiesBenefitIconState> GoldiesInfos { get; }

        public PalaceGoldiesOfferBenefit(IDictionary<int, PalaceGoldiesBenefitIconState> info)
        {
            GoldiesInfos = info;
        }
    }
}
