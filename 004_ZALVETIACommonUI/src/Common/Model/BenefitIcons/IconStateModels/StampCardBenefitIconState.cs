/*
 * Benefit icon state whose enabled flag comes from the stamp card status, not from a stored value.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;

namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class StampCardBenefitIconState : BenefitIconStateBase
	{
		public StampCardBenefitStatus Status { get; set; }

		public override bool IsEnabled
		{
			// A null Status yields false, so the icon counts as disabled until a status is set.
			get => Status?.Available ?? false;
			set
			{
				//do nothing
			}
		}

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
