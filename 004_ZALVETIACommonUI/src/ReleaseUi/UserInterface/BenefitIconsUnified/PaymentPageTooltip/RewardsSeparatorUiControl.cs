/*
 * Binds the tooltip divider scene as a layout element with no fields or behaviour of its own.
 */
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
	[NotUniquePerMoment(30)]
	[SceneResource("Tooltips/PaymentPageReward/divider.object", AsyncStates.None)]
	public class RewardsSeparatorUiControl : LayoutElementUiControl
	{
		public RewardsSeparatorUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}
		/// <summary>
		/// Adds nothing beyond the base lookup step.
		/// </summary>
		protected override void InitializeComponents()
		{
			base.InitializeComponents();
		}
	}
}
