/*
 * Wraps a scene resource that holds a fast spin button and a stop spin button. Each button is a
 * container whose first ButtonNode child is the clickable part. InitializeComponents finds the
 * scene container and both button containers by id, then OnInitialize picks each inner ButtonNode,
 * so anything that touches the buttons must wait until both have run. Callers work on two layers:
 * the button-level methods post state machine events to the inner buttons, while the _Show and
 * _Hide methods send events to the containers' own state machines.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Shared.Slot.FastSpin.Ui
{
    [SceneResource("FastSpin/Buttons/scene.object")]
    public class FastSpinButtonSceneUiControl : UiControl
    {
        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
        }

        /// <summary>
        /// Handlers are attached straight to the inner button's Clicked event, so this needs the
        /// button field that OnInitialize sets.
        /// </summary>
        public event Action FastSpinButtonClick
        {
            add { _fastSpinBtn.Clicked += value; }
            remove { _fastSpinBtn.Clicked -= value; }
        }

        public event Action StopSpinButtonClick
        {
            add { _stopSpinBtn.Clicked += value; }
            remove { _stopSpinBtn.Clicked -= value; }
        }

        /// <summary>
        /// This property is write-only and sets Disabled on the inner button directly, separately
        /// from the "dis" state event that GrayedOutSpinButton posts.
        /// </summary>
        public bool SpinButtonDisabled
        {
            set { _fastSpinBtn.Disabled = value; }
        }

        public bool StopButtonDisabled
        {
            set { _stopSpinBtn.Disabled = value; }
        }

        private ButtonNode _fastSpinBtn;
        private ButtonNode _stopSpinBtn;

        protected ControlNode _fastSpinButtonScene;
        protected ControlNode _stopSpinButton;
        protected ControlNode _fastSpinButton;

        public FastSpinButtonSceneUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // First throws if a container holds no ButtonNode, and these lines use the containers
            // found in InitializeComponents.
            _fastSpinBtn = _fastSpinButton.FindByType<ButtonNode>().First();
            _stopSpinBtn = _stopSpinButton.FindByType<ButtonNode>().First();

            // Whenever the fast spin button's idle action finishes, the button is sent "up".
            _fastSpinBtn.Actions["idle"].Done += UpSpinButton;
        }

        public void UpSpinButton()
        {
            _fastSpinBtn.PostStateMachineEvent("up");
        }

        public void UpStopButton()
        {
            _stopSpinBtn.PostStateMachineEvent("up");
        }

        public void GrayedOutSpinButton()
        {
            _fastSpinBtn.PostStateMachineEvent("dis");
        }

        public void GrayedOutStopButton()
        {
            _stopSpinBtn.PostStateMachineEvent("dis");
        }

        public void IdleSpinButton()
        {
            _fastSpinBtn.PostStateMachineEvent("idle");
        }

        public void IdleStopButton()
        {
            _stopSpinBtn.PostStateMachineEvent("idle");
        }

        public void HighlightStopButton()
        {
            _stopSpinBtn.PostStateMachineEvent("highlight");
        }

        /// <summary>
        /// Show and hide act on the containers' state machines, not on the inner buttons, using the
        /// same strings as States.
        /// </summary>
        public void StopSpinButton_Hide()
        {
            _stopSpinButton.StateMachine.SendEvent("hide");
        }

        public void StopSpinButton_Show()
        {
            _stopSpinButton.StateMachine.SendEvent("show");
        }

        public void FastSpinButton_Hide()
        {
            _fastSpinButton.StateMachine.SendEvent("hide");
        }

        public void FastSpinButton_Show()
        {
            _fastSpinButton.StateMachine.SendEvent("show");
        }

        protected override void InitializeComponents()
        {
            // Both button ids are looked up beneath the fastSpinButtonScene container, and the
            // fields are set before the base call.
            _fastSpinButtonScene = _sceneObject.FindById<ControlNode>("fastSpinButtonScene");
            _stopSpinButton = _fastSpinButtonScene.FindById<ControlNode>("stopSpinButton");
            _fastSpinButton = _fastSpinButtonScene.FindById<ControlNode>("fastSpinButton");

            base.InitializeComponents();
        }
    }
}
