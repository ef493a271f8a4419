/*
 * Carries BaseGameSkuBenefitIconState lists keyed by int. The constructor stores the given
 * dictionary reference with no copy and no null check.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class BaseGameSkuBenefit: IOfferBenefit
    {
        public IDictionary<int, IList<BaseGameSkuBenefitIconState>> MachineFeatures { get; }
        public BaseGameSkuBenefit(IDictionary<int, IList<BaseGameSkuBenefitIconState>> benefits)
        {
            MachineFeatures = benefits;
        }
    }
}
