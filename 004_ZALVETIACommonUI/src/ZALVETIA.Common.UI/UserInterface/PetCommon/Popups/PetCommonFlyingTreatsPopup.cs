/*
 * Popup that plays a falling-candy animation by posting "on" to its candyStates node, and reports
 * the first touch release anywhere on the screen. The handler is attached to the platform's global
 * touch panel in OnInitialize and detaches itself before raising OnTouchAnywhereClickedEvent, so
 * the event fires once per subscription. Touches outside the popup count too.
 */
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Input;
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Popups
{
    [SceneResource("PetCommon/FlyingCandy/candy.object")]
    public class PetCommonFlyingTreatsPopup : PopupV3Layout<Unit>
    {
        public event Action OnTouchAnywhereClickedEvent;
        
        public PetCommonFlyingTreatsPopup(ContainerNode node) : base(node) { }

        public Task TreatsFallAnimationAsync()
        {
            // No cancellation token is passed, so the task ends only when the posted event
            // completes.
            return _candyStates.PostStateMachineEventAsync("on");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            Game.Platform.TouchPanel.Up += OnTouchAnywhere;
        }

        private void OnTouchAnywhere(Touch touch, Touch otherTouch)
        {
            // Detaching before raising the event means further touches, including any caused by
            // the handler, do not raise it again.
            Unsubscribe();
            OnTouchAnywhereClickedEvent?.Invoke();
        }

        private void Unsubscribe()
        {
            Game.Platform.TouchPanel.Up -= OnTouchAnywhere;
        }

        public static class States
        {
            public const string Off = "off";
            public const string On = "on";
        }

		public void CandyStates_Off()
		{
			_candyStates.StateMachine.SendEvent("off");
		}

		public void CandyStates_On()
		{
			_candyStates.StateMachine.SendEvent("on");
		}

		protected override void InitializeComponents()
		{
			_candyStates = _sceneObject.FindById<ControlNode>("candyStates");
			_candy = _candyStates.FindById<VideoSpriteNode>("candy");
			base.InitializeComponents();
		}

		protected ControlNode _candyStates;
		protected VideoSpriteNode _candy;
    }
}
