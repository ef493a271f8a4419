/*
 * Binds one tooltip entry scene: an icon slot, a single-line title and a multiline description,
 * all filled by one Initialize call.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
	[SceneResource("Tooltips/PaymentPageReward/tooltipContent.object", AsyncStates.None)]
	[NotUniquePerMoment(35)]
	public class RewardTooltipContentUiControl : LayoutElementUiControl
	{
		protected LinearLayoutGroupNode _skuImageHolder;
		protected MultilineBitmapTextNode _itemText;
		protected BitmapTextNode _titleText;
		public RewardTooltipContentUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}
		/// <summary>
		/// Each call adds the icon as another child of the image holder instead of replacing it,
		/// while the title and description text are overwritten.
		/// </summary>
		public void Initialize(LayoutElementUiControlBase icon, string title, string description)
		{
			_skuImageHolder.AddLayoutElementAsChild(icon);
			_titleText.TextLineRenderer.Text = title;
			_itemText.TextBlockRenderer.Text = description;
		}
		protected override void InitializeComponents()
		{
			_skuImageHolder = _sceneObject.FindById<LinearLayoutGroupNode>("skuImageHolder");
			_itemText = _sceneObject.FindById<MultilineBitmapTextNode>("itemText");
			_titleText = _sceneObject.FindById<BitmapTextNode>("titleText");
			base.InitializeComponents();
		}
	}
}
