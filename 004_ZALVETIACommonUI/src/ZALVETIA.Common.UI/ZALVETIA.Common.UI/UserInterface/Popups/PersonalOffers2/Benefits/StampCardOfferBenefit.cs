/*
 * Offer benefit that builds its single icon state from a StampCardBenefitStatus, rather than
 * taking a dictionary like the other benefit types.
 */
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class StampCardOfferBenefit : IOfferBenefit
    {
        public StampCardBenefitIconState State { get; }

        public StampCardOfferBenefit(StampCardBenefitStatus status)
        {
            // IsEnabled is copied from status.Available once, at construction. A null status
            // throws here.
            State = new StampCardBenefitIconState()
            {
                IsEnabled = status.Available,
                Status = status,
            };
        }
    }
}
