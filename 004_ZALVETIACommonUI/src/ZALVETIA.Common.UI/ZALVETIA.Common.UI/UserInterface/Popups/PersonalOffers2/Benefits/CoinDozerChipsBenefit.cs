/*
 * Offer benefit holding CoinDozerChipsBenefitIconState values keyed by int. The constructor keeps
 * the caller's dictionary reference, so later changes to it show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class CoinDozerChipsBenefit : IOfferBenefit
    {
        public IDictionary<int, CoinDozerChipsBenefitIconState> IconStates { get; }

        public CoinDozerChipsBenefit(IDictionary<int, CoinDozerChipsBenefitIconState> iconStates)
        {
            IconStates = iconStates;
        }
    }
}
