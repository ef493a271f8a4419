using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The lucky item booster: its free attempts.
    /// </summary>
    public class LuckyItemBenefitIconState : BenefitIconStateBase
    {
        public int FreeAttempts { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
