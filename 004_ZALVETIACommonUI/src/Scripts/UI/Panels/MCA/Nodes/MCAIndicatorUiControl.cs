/*
 * Wraps one page indicator loaded from its own scene. It exposes its layout element so a parent
 * can re-host it, and it has three methods that send the up, off or on event to the indicator
 * button's state machine.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Panels.Mca {
	[NotUniquePerMoment(10)]
	[SceneResource("Panels/MCA/sceneBannerIndicator.object", AsyncStates.COMPLETED)]
	public class MCAIndicatorUiControl : UiControl {
		public static class States {
			public const string Up = "up";
			public const string Off = "off";
			public const string On = "on";
		}

		protected BoundsLayoutElementNode _nodeContainer;
		protected ButtonNode _indicator;

		/// <summary>
		/// LobbyMcaUiControl moves this element into its indicator row and removes it again on
		/// dispose.
		/// </summary>
		public BoundsLayoutElementNode BoundsLayout => _nodeContainer;

		public MCAIndicatorUiControl(AbstractNode node) : base(node) {
		}

		public void Indicator_Up() {
			_indicator.StateMachine.SendEvent(States.Up);
		}
		public void Indicator_Off() {
			_indicator.StateMachine.SendEvent(States.Off);
		}
		public void Indicator_On() {
			_indicator.StateMachine.SendEvent(States.On);
		}
		protected override void InitializeComponents() {
			_nodeContainer = _sceneObject.FindById<BoundsLayoutElementNode>("NodeContainer");
			_indicator = _nodeContainer.FindById<ButtonNode>("Indicator");

			base.InitializeComponents();
		}
	}

}
