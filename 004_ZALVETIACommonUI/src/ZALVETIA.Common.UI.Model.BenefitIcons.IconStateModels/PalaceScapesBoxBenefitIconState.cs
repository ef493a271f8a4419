/*
 * Carries the palace scapes box info for one benefit icon; Accept passes this object, typed as its
 * own class, to the visitor's Visit.
 */
using Slots.Common.API.Model.Palace;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The palace scapes box a benefit gives.
    /// </summary>
    public class PalaceScapesBoxBenefitIconState : BenefitIconStateBase
    {
        public ScapesBoxBenefitInfo ScapesBoxInfo { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
