/*
 * Binds the scrollable area of the rewards tooltip: a layout group that holds the reward entries,
 * and a vertical scroll bar whose button look switches between "up" and "down". Callers attach
 * entries with AttachContent and can subscribe the two handlers to the scroll bar's touch and the
 * scroll area's position changes, using the exposed ScrollBar and ScrollContentHolder.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
	[NotUniquePerMoment(6)]
	[SceneResource("Tooltips/PaymentPageReward/scrollContent.object", AsyncStates.None)]
	public class RewardsTooltipScrollContentUiControl : UiControl
	{
		public static class States
		{
			public const string Up = "up";
			public const string Down = "down";
		}
		protected ControlNode _moreRewards;
		protected ControlNode _scrollBarVertical;
		protected LinearLayoutGroupNode _scrollContent;
		protected ControlNode _scrollBtnStates;
		protected ColorCorrectionNode _scrollBarContainer;
		protected NinePatchScrollBarNode _scrollBar;
		/// <summary>
		/// Exposed so callers can wire scroll behaviour to the content group and scroll bar
		/// directly.
		/// </summary>
		public LinearLayoutGroupNode ScrollContentHolder => _scrollContent;
		public NinePatchScrollBarNode ScrollBar => _scrollBar;
		public ContainerNode ScrollBarVertical => _scrollBarVertical;
		public RewardsTooltipScrollContentUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}
		public void AttachContent(LayoutElementUiControlBase content)
		{
			_scrollContent.AddLayoutElementAsChild(content);
		}
		/// <summary>
		/// A TouchEvent sends "down" only when the state is not already "down", so repeated touches
		/// do not resend it; if that branch is not taken, an UpEvent sends "up", and any other
		/// event is ignored.
		/// </summary>
		public void OnScrollBarTouchEvent(WidgetNode arg1, AbstractTouchEvent touchEvent)
		{
			if (touchEvent is TouchEvent && !_scrollBtnStates.IsInState("down"))
				ScrollBtnStates_Down();
			else if (touchEvent is UpEvent)
				ScrollBtnStates_Up();
		}
		/// <summary>
		/// Any position change switches to "down" if the state is not already down; only the
		/// UpEvent path in OnScrollBarTouchEvent returns it to "up".
		/// </summary>
		public void OnScrollAreaChangePosition(Vector2D obj)
		{
			if (!_scrollBtnStates.IsInState("down"))
				ScrollBtnStates_Down();
		}
		public void ScrollBtnStates_Up()
		{
			_scrollBtnStates.StateMachine.SendEvent("up");
		}
		public void ScrollBtnStates_Down()
		{
			_scrollBtnStates.StateMachine.SendEvent("down");
		}
		/// <summary>
		/// The scroll bar sits three levels deep (ScrollBarVertical, scrollBtnStates,
		/// ScrollBarContainer), so each parent must be resolved before its child.
		/// </summary>
		protected override void InitializeComponents()
		{
			_moreRewards = _sceneObject.FindById<ControlNode>("moreRewards");
			_scrollBarVertical = _sceneObject.FindById<ControlNode>("ScrollBarVertical");
			_scrollContent = _moreRewards.FindById<LinearLayoutGroupNode>("scrollContent");
			_scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
			_scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
			_scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");
			base.InitializeComponents();
		}
	}
}
