/*
 * Binds the rewards tooltip frame, which holds a content slot, a close button and an
 * arrow-direction state machine. Callers put the scroll content into the slot, set the arrow side
 * by name or through the fixed-direction methods, and subscribe to OnCloseClicked, which
 * initialization wires to the close button.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
	[NotUniquePerMoment(6)]
	[SceneResource("Tooltips/PaymentPageReward/benefitsIconsTooltip.object", AsyncStates.None)]
	public class RewardsTooltipUiControl : UiControl
	{
		public static class States
		{
			public const string Top = "top";
			public const string Down = "down";
			public const string Left = "left";
			public const string Right = "right";
			public const string Up = "up";
		}
		protected ControlNode _tooltipStates;
		protected ContainerNode _scrollContentHolder;
		protected ButtonNode _closeBtn;
		public event Action OnCloseClicked;
		public ContainerNode ContentHolder => _scrollContentHolder;

		public RewardsTooltipUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}


		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Re-raises the close button's click; with no subscriber nothing happens, and this
			// control does not hide itself here.
			_closeBtn.Clicked += () =>
			{
				OnCloseClicked?.Invoke();
			};

		}
		/// <summary>
		/// Adds the node with plain AddChild rather than as a layout element, so any node type is
		/// accepted.
		/// </summary>
		public void AttachContent(AbstractNode content)
		{
			_scrollContentHolder.AddChild(content);
		}
		/// <summary>
		/// Takes the state name as a string, for example "left" from States.Left, and passes it
		/// through PostStateMachineEvent on the node rather than the StateMachine.SendEvent used by
		/// the fixed-direction methods below.
		/// </summary>
		public void SetArrowState(string arrowDirection)
		{
			_tooltipStates.PostStateMachineEvent(arrowDirection);
		}
		public void TooltipStates_Top()
		{
			_tooltipStates.StateMachine.SendEvent("top");
		}
		public void TooltipStates_Down()
		{
			_tooltipStates.StateMachine.SendEvent("down");
		}
		public void TooltipStates_Left()
		{
			_tooltipStates.StateMachine.SendEvent("left");
		}
		public void TooltipStates_Right()
		{
			_tooltipStates.StateMachine.SendEvent("right");
		}
		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}
		/// <summary>
		/// The content holder and close button are searched inside tooltipStates, so it is resolved
		/// first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_tooltipStates = _sceneObject.FindById<ControlNode>("tooltipStates");
			_scrollContentHolder = _tooltipStates.FindById<ContainerNode>("scrollContentHolder");
			_closeBtn = _tooltipStates.FindById<ButtonNode>("closeBtn");
			base.InitializeComponents();
		}
	}
}
