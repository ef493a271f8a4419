/*
 * A popup page tied to an automatically async-loaded scene resource. When its components
 * initialize, it looks up the close and buy buttons by id. Each public handler sends the "up"
 * event to one button's state machine.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.MiniSlot {
    [SceneResource("POG/MainPage/scene.object", 
		AsyncStates.Automatic)]
	public class MiniSlotMainPage : PopupV3Layout<Unit> {
		protected ButtonNode _closeBtn;
		protected ButtonNode _buyBtn;
	
		public MiniSlotMainPage(ContainerNode node) : base(node) { }

		/// <summary>
		/// Both handlers use the button fields, which stay null until InitializeComponents has
		/// assigned them.
		/// </summary>
		public void CloseBtn_Up() {
			_closeBtn.StateMachine.SendEvent(States.Up);
		}
		
		public void BuyBtn_Up() {
			_buyBtn.StateMachine.SendEvent(States.Up);
			
		}

		protected override void InitializeComponents() {
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_buyBtn = _sceneObject.FindById<ButtonNode>("buyBtn");
			
			base.InitializeComponents();
		}

		public static class States {
			public const string Up = "up";
		}
	}
}
