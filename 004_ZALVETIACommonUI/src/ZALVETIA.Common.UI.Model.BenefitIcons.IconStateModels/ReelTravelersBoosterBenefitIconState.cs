using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The reel travelers speed booster: how long it lasts, in milliseconds.
    /// </summary>
    public class ReelTravelersBoosterBenefitIconState : BenefitIconStateBase
    {
        public long Duration { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
