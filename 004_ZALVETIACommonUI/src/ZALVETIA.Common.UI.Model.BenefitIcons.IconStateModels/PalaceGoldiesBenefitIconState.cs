/*
 * Carries the palace goldies info for one benefit icon; Accept passes this object, typed as its
 * own class, to the visitor's Visit.
 */
using Slots.Common.API.Model.Palace;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The palace goldies a benefit gives.
    /// </summary>
    public class PalaceGoldiesBenefitIconState : BenefitIconStateBase
    {
        public GoldiesBenefitInfo GoldiesInfo { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
