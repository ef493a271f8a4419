/*
 * Data-free benefit icon state; Accept routes it to its visitor overload.
 */
namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class HpBenefitIconState : BenefitIconStateBase
	{
		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
