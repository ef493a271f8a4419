/*
 * Shows either a given IBenefitIconState or a default state on a reward icon.
 */
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2
{
    public interface IPoRewardIconStateBehavior
    {
        void ShowBenefitState(IBenefitIconState benefitState);
        void ShowDefaultState();
    }
}
