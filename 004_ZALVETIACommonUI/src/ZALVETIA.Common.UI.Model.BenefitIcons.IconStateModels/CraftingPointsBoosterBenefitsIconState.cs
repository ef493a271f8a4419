using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The crafting points booster: its dishes cap and how long it lasts.
    /// </summary>
    public class CraftingPointsBoosterBenefitsIconState : BenefitIconStateBase
    {
        public int DishesCap { get; set; }

        public long DurationInMillis { get; set; }

        public string DurationInHoursTxt { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
