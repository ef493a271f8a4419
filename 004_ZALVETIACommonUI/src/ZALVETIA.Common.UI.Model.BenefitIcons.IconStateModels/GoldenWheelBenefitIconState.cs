using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The golden wheel bonus a benefit gives.
    /// </summary>
    public class GoldenWheelBenefitIconState : BenefitIconStateBase
    {
        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
