/*
 * Drives the first walkthrough page. InitializeComponents resolves the walkthrough control, a
 * touch area and a skin button inside it. OnInitialize relies on those fields and routes both a
 * touch on the area and a click on the button to the one OnScreenClicked event, so subscribers
 * cannot tell which input fired it. Show1PageAsync posts step1_open and hands back the resulting
 * task. Hide and the other senders fire events synchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    [SceneResource("SkinSpinBooster/walkthrough/walkthroughPart1.object", AsyncStates.Preload)]
    public class SkinSpinWalkthrough1UiControl : UiControl
    {
        /// <summary>
        /// Raised for both touch-area input and the skin button click, with no argument to tell
        /// them apart.
        /// </summary>
        public event Action OnScreenClicked;

        public static class States
        {
            public const string Hide = "hide";
            public const string Step1Open = "step1_open";
            public const string Step1 = "step1";
            public const string Up = "up";
        }

        protected ControlNode _walkthrough;

        protected WidgetNode _touchArea;

        protected ButtonNode _firstStepSkinBtn;

        public SkinSpinWalkthrough1UiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The handler does not check what kind of touch arrived. Every touch event the area
            // reports raises OnScreenClicked and then has e.Accept called on it.
            _touchArea.TouchEvent += (sceneObject, e) =>
            {
                OnScreenClicked?.Invoke();
                e.Accept();
            };

            _firstStepSkinBtn.Clicked += () => OnScreenClicked?.Invoke();
        }

        /// <summary>
        /// The task comes straight from PostStateMachineEventAsync. This method adds no waiting,
        /// page check or error handling of its own.
        /// </summary>
        public Task Show1PageAsync(CancellationToken token)
        {
            return _walkthrough.PostStateMachineEventAsync("step1_open", token);
        }

        public void Hide()
        {
            Walkthrough_Hide();
        }

        public void Walkthrough_Hide() => _walkthrough.StateMachine.SendEvent("hide");
        public void Walkthrough_Step1Open() => _walkthrough.StateMachine.SendEvent("step1_open");
        public void Walkthrough_Step1() => _walkthrough.StateMachine.SendEvent("step1");
        public void FirstStepSkinBtn_Up() => _firstStepSkinBtn.StateMachine.SendEvent("up");

        protected override void InitializeComponents()
        {
            // The touch area and skin button are searched under _walkthrough, so it must be found
            // first.
            _walkthrough = _sceneObject.FindById<ControlNode>("walkthrough");
            _touchArea = _walkthrough.FindById<WidgetNode>("touchArea");
            _firstStepSkinBtn = _walkthrough.FindById<ButtonNode>("firstStepSkinBtn");

            base.InitializeComponents();
        }
    }
}
