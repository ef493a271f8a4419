/*
 * Wraps a linear layout group that collects several reward tooltip entries, and can stretch that
 * group's height.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified
{
	[NotUniquePerMoment(12)]
	[SceneResource("Tooltips/PaymentPageReward/tooltipGroupContent.object", AsyncStates.None)]
	public class GroupRewardTooltipContentUiControl : LayoutElementUiControl
	{
		protected LinearLayoutGroupNode _groupContent;
		/// <summary>
		/// Multiplies the current height instead of setting it, so height 100 with multiplier 3
		/// gives 300, and two calls with 2 give 400; a multiplier of 0 collapses it to zero.
		/// </summary>
		public void IncreaseHolderHeight(int multiplier) => _groupContent.BoundingRect.Height *= multiplier;
		public GroupRewardTooltipContentUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}
		public void AttachContent(LayoutElementUiControlBase content)
		{
			_groupContent.AddLayoutElementAsChild(content);
		}
		protected override void InitializeComponents()
		{
			_groupContent = _sceneObject.FindById<LinearLayoutGroupNode>("groupContent");
			base.InitializeComponents();
		}
	}
}
