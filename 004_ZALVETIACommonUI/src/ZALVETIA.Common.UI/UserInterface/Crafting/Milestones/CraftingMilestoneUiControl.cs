/*
 * A milestone scale holder control that resolves its scale layout, tooltip holder and tooltip
 * button by id, then serves as the checkpoint scale container by handing out itself and the scale
 * layout. Clicks on the tooltip button are re-raised as OnMilestoneClicked, and two methods send
 * up and dis events to the button's state machine.
 */
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.ProgressPanel;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Milestones
{
	[NotUniquePerMoment(8)]
	[SceneResource("Crafting/MainPage/milestoneScaleHolder.object", AsyncStates.Forbidden)]
	public class CraftingMilestoneUiControl : UiControl, IMilestoneCheckpointScaleContainer
	{
		public static class States
		{
			public const string Up = "up";
			public const string Dis = "dis";
		}

		protected LinearLayoutGroupNode _scaleHolder;
		protected ControlNode _toolTipMilestoneHolder;
		protected ButtonNode _tooltipBtn;

		public ContainerNode TooltipHolder => _toolTipMilestoneHolder;

		public ContainerNode Container => this;

		public ContainerNode ScaleNode => _scaleHolder;

		public CraftingMilestoneUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The lambda reads OnMilestoneClicked at click time, so handlers added after
			// initialization still run; with none, the click does nothing.
			_tooltipBtn.Clicked += () => OnMilestoneClicked?.Invoke();
		}

		public event Action OnMilestoneClicked;

		public void TooltipBtn_Up()
		{
			_tooltipBtn.StateMachine.SendEvent("up");
		}

		public void TooltipBtn_Dis()
		{
			_tooltipBtn.StateMachine.SendEvent("dis");
		}

		protected override void InitializeComponents()
		{
			_scaleHolder = _sceneObject.FindById<LinearLayoutGroupNode>("ScaleHolder");
			_toolTipMilestoneHolder = _sceneObject.FindById<ControlNode>("toolTipMilestoneHolder");
			_tooltipBtn = _sceneObject.FindById<ButtonNode>("tooltipBtn");

			base.InitializeComponents();
		}
	}
}
