/*
 * Offer benefit holding ExternalBonusGameBenefitIconState values keyed by int. The constructor
 * stores the passed dictionary reference unchanged, without copying or null checking, so caller
 * edits show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class ExternalBonusGameBenefit: IOfferBenefit
    {
        public IDictionary<int, ExternalBonusGameBenefitIconState>ExternalBonusGameStates { get; }
        public ExternalBonusGameBenefit(IDictionary<int, ExternalBonusGameBenefitIconState> externalBonusGameStates)
        {
            ExternalBonusGameStates = externalBonusGameStates;
        }
    }
}
