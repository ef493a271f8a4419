/*
 * Wraps extra picks icon states keyed by int; the dictionary is stored as passed and exposed
 * read-only.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class ExtraPicksOfferBenefit : IOfferBenefit
    {
        public IDictionary<int, ExtraPicksBenefitIconState> ExtraPicks { get; }

        public ExtraPicksOfferBenefit(IDictionary<int, ExtraPicksBenefitIconState> extraPicks)
        {
            ExtraPicks = extraPicks;
        }
    }
}
