/*
 * Benefit icon state carrying crafting box info, dispatched to the visitor through Accept.
 */
using Slots.Common.Crafting.Models;

namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class CraftingBenefitIconState : BenefitIconStateBase
	{
		public BoxBenefitInfo BoxInfo { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
