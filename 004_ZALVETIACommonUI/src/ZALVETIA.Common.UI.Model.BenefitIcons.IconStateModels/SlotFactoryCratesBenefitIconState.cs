using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The slot factory crates a benefit gives.
    /// </summary>
    public class SlotFactoryCratesBenefitIconState : BenefitIconStateBase
    {
        public long Amount { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
