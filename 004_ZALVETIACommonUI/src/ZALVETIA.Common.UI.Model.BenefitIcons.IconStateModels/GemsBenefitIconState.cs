/*
 * Carries a gem amount for a benefit icon; Accept passes this object, typed as its own class, to
 * the visitor's Visit.
 */
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The gems a benefit gives.
    /// </summary>
    public class GemsBenefitIconState : BenefitIconStateBase
    {
        public long Amount { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
