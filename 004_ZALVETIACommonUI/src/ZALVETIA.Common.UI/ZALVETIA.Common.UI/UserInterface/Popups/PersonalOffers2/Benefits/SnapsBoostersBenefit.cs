/*
 * Offer benefit holding SnapsBoostersBenefitIconState values keyed by int. The constructor keeps
 * the caller's dictionary reference, so later edits to it show through.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class SnapsBoostersBenefit : IOfferBenefit
    {
        public IDictionary<int, SnapsBoostersBenefitIconState> IconStates { get; }
        public SnapsBoostersBenefit(IDictionary<int, SnapsBoostersBenefitIconState> iconStates)
        {
            IconStates = iconStates;
        }
    }
}
