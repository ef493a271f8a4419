/*
 * Benefit icon state holding a pick count, dispatched through the visitor's overload.
 */
namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class ExtraPicksBenefitIconState : BenefitIconStateBase
	{
		public int PicksAmount { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
