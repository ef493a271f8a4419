/*
 * Benefit icon state carrying a long booster count; Accept dispatches it to the visitor.
 */
namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class SnapsBoostersBenefitIconState : BenefitIconStateBase
	{
		public long BoostersAmount { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
