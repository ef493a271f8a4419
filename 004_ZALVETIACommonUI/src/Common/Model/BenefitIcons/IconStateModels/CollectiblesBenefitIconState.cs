/*
 * Benefit icon state carrying chest info; Accept passes itself to the visitor overload for this
 * type.
 */
using ZALVETIA.Common.UI.Model.Collectibles.Models;

namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
	public class CollectiblesBenefitIconState : BenefitIconStateBase
	{
		public ChestBenefitInfo ChestInfo { get; set; }

		public override void Accept(IBenefitIconsStateVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
