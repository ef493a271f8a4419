/*
 * Wraps pet accessory icon states keyed by int; the dictionary is set once in the constructor and
 * exposed read-only.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class PetAccesoryBenefit : IOfferBenefit
    {
        public IDictionary<int, PetAccessoryBenefitIconState> PetAccessoryStates { get; }

        public PetAccesoryBenefit(IDictionary<int, PetAccessoryBenefitIconState> petAccessoryStates)
        {
            PetAccessoryStates = petAccessoryStates;
        }
    }
}
