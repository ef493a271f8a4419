/*
 * Bundles the inputs for a rewards tooltip into one read-only object: the SKU rewards, the
 * container node it goes under, and its placement.
 */
using Monosyne.Scene.V3;
using Slots.Common.RewardsCommon.SkuModel;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
	public class RewardsTooltipControllerParams
	{
		public SkuRewards Rewards { get; }
		public ContainerNode Holder { get; }
		public VPosition VerticalALigmnent { get; }
		public HPosition HorizontalAlignment { get; }
		public bool IsTooltipVertical { get; }
		/// <summary>
		/// Only rewards and holder are required; omitted placement falls back to Top, Center and a
		/// vertical tooltip.
		/// </summary>
		public RewardsTooltipControllerParams(SkuRewards rewards, ContainerNode holder,
			VPosition verticalALigmnent = VPosition.Top, HPosition horizontalAlignment = HPosition.Center, bool isTooltipVertical = true)
		{
			Rewards = rewards;
			Holder = holder;
			VerticalALigmnent = verticalALigmnent;
			HorizontalAlignment = horizontalAlignment;
			IsTooltipVertical = isTooltipVertical;
		}
	}
}
