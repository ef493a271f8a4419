/*
 * Benefit icon state pairing a pick count with an icon type; Accept hands it to the visitor
 * overload for this class.
 */
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;

namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class NewExtraPicksBenefitIconState : BenefitIconStateBase
	{
		public int PicksAmount { get; set; }

		public BenefitIconType BenefitIconType { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
