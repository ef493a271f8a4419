/*
 * Benefit icon state holding a treat points amount and a club level, dispatched through Accept.
 */
namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class TreatPointsBenefitIconState : BenefitIconStateBase
	{
		public int Amount { get; set; }

		public int ClubLevel { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
