/*
 * Carries a machine feature's benefit info for one benefit icon; Accept passes this object, typed
 * as its own class, to the visitor's Visit.
 */
using Slots.Common.MachinePurchase;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The machine feature a benefit gives.
    /// </summary>
    public class MachineFeatureBenefitIconState : BenefitIconStateBase
    {
        public MachineFeatureBenefitInfoBase BenefitInfo { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
