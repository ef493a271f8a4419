/*
 * Wraps the jackpot top-panel button scene. It finds the ShowButton node, re-raises that button's
 * Clicked event as ShowButtonClicked, and lets callers send the button's state machine back to its
 * up state.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UserInterface.Jackpot {
    [Slots.Common.Scene.Resources.SceneResource("Jackpot/TopPanel/sceneButton.object", Slots.Common.Scene.Resources.AsyncStates.Background)]
    public class JackpotTopPanelButton : UiControl {
        public static class States {
            public const string Up = "up";
        }

        public event Action ShowButtonClicked;

        protected ButtonNode _showButton;

        public JackpotTopPanelButton(AbstractNode rootNode)
            : base(rootNode) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();
            _showButton.Clicked += () => {
                ShowButtonClicked?.Invoke();
            };
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                // Clears every subscriber on disposal so the control keeps no references to its
                // listeners.
                ShowButtonClicked = null;
            }
        }

        public void ShowButton_Up() {
            _showButton.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents() {
            // OnInitialize subscribes to this node's Clicked event, so this field must be set
            // before that runs.
            _showButton = _sceneObject.FindById<ButtonNode>("ShowButton");
            base.InitializeComponents();
        }

    }
}
