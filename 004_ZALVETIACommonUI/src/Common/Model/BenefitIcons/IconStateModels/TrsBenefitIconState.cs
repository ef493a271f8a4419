/*
 * Benefit icon state with a level, a status string and points, plus a RewardText stored as a
 * double; Accept routes it to the visitor.
 */
namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class TrsBenefitIconState : BenefitIconStateBase
	{
		public int Level { get; set; }

		public double RewardText { get; set; }

		public string Status { get; set; }

		public int StatusPoints { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
