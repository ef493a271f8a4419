/*
 * Wraps collectibles icon states keyed by int; the dictionary is stored as passed and exposed
 * through a getter-only property.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class ChestOfferBenefit : IOfferBenefit
    {
        public IDictionary<int, CollectiblesBenefitIconState> BenefitInfos { get; }

        public ChestOfferBenefit(IDictionary<int, CollectiblesBenefitIconState> info)
        {
            BenefitInfos = info;
        }
    }
}
