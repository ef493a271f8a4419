using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The crafting joker boxes a benefit gives.
    /// </summary>
    public class CraftingJokerBoxBenefitIconState : BenefitIconStateBase
    {
        public long Quantity { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
