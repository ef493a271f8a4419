/*
 * Carries the skin spin info for one benefit icon; Accept passes this object, typed as its own
 * class, to the visitor's Visit.
 */
using Slots.Common.API.Model.SkinSpin;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The skin spin a benefit gives.
    /// </summary>
    public class SkinSpinBenefitIconState : BenefitIconStateBase
    {
        public SkinSpinBenefitInfo SkinSpinInfo { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
