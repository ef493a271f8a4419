/*
 * Offer benefit holding lists of MachineFeatureBenefitIconState keyed by int. The constructor
 * stores the passed dictionary reference as is, without copying or null checking it.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class MachineFeatureBenefit: IOfferBenefit
    {
        public IDictionary<int, IList<MachineFeatureBenefitIconState>> MachineFeatures { get; }
        public MachineFeatureBenefit(IDictionary<int, IList<MachineFeatureBenefitIconState>> machineFreeSpins)
        {
            MachineFeatures = machineFreeSpins;
        }
    }
}
