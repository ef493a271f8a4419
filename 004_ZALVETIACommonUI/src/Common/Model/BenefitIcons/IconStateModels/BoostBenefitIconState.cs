/*
 * Benefit icon state with no extra data; Accept calls the visitor's matching overload.
 */
namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class BoostBenefitIconState : BenefitIconStateBase
	{
		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
