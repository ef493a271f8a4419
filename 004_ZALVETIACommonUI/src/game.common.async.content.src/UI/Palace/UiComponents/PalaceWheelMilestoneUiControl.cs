/*
 * Controls a leaves wheel widget nested under a dim node. InitializeComponents finds the wheel,
 * its button, a chest back node and a chest holder, and OnInitialize relays the button's clicks as
 * OnWheelClicked. The wheel's animation, appearing and disappearing are posted to its state
 * machine as tasks the caller can await. Dimming comes in two forms: On and Off posted for
 * walkthrough use, and Dimmed and Default sent directly through FastDim and FastUndim.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource("Palace/UiComponents/leavesWheel.object", AsyncStates.None)]
    public class PalaceWheelMilestoneUiControl : UiControl, ILeavesDimableWalkthroughComponent
    {
        /// <summary>
        /// Raised for each click of the wheel button through the handler added in OnInitialize. It
        /// does nothing if no one has subscribed.
        /// </summary>
        public event Action OnWheelClicked;

        /// <summary>
        /// Exposes the chest holder container found under the leaves wheel node.
        /// </summary>
        public ContainerNode NotificationRewardHolder => _chestHolder;

        /// <summary>
        /// These are the event names for the dim, leaves wheel, wheel button and chest back state
        /// machines. Each is passed unchanged to SendEvent or PostStateMachineEventAsync.
        /// </summary>
        public static class States
        {
            #region low-level

            public const string Default = "default";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";

            #endregion

            #region high-level

            public const string Hidden = "hidden";
            public const string Animation = "animation";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Up = "up";

            #endregion
        }

        public PalaceWheelMilestoneUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #region api

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Needs _wheelBtn from InitializeComponents. The lambda reads OnWheelClicked at click
            // time, so handlers added later are still called.
            _wheelBtn.Clicked += () => OnWheelClicked?.Invoke();
        }

        /// <summary>
        /// The three async methods post Animation, Show or Hide to _leavesWheel and return the
        /// resulting task with the caller's token.
        /// </summary>
        public Task TriggerWheelAnimationAsync(CancellationToken token)
        {
            return _leavesWheel.PostStateMachineEventAsync(States.Animation, token);
        }

        public Task PlayWheelAppearingAnimationAsync(CancellationToken token)
        {
            return _leavesWheel.PostStateMachineEventAsync(States.Show, token);
        }

        public Task PlayWheelDisappearingAnimationAsync(CancellationToken token)
        {
            return _leavesWheel.PostStateMachineEventAsync(States.Hide, token);
        }

        /// <summary>
        /// Sends Default to the leaves wheel, the same event that LeavesWheel_Default sends.
        /// </summary>
        public void HighlightWheelState()
        {
            LeavesWheel_Default();
        }

        /// <summary>
        /// FastDim and FastUndim send Dimmed and Default to the dim node through SendEvent.
        /// DimUiComponentAsync and UndimUiComponentAsync instead post On and Off and return a task.
        /// </summary>
        public void FastDim()
        {
            Dim_Dimmed();
        }

        public void FastUndim()
        {
            Dim_Default();
        }

        public Task DimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.On, token);
        }

        public Task UndimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.Off, token);
        }

        public void HighlightComponent()
        {
        }

        public void UnhighlightComponent()
        {
        }

        #region state machine api

        public void Dim_Default() => _dim.StateMachine.SendEvent(States.Default);

        public void Dim_On() => _dim.StateMachine.SendEvent(States.On);

        public void Dim_Off() => _dim.StateMachine.SendEvent(States.Off);

        public void Dim_Dimmed() => _dim.StateMachine.SendEvent(States.Dimmed);

        public void LeavesWheel_Hidden() => _leavesWheel.StateMachine.SendEvent(States.Hidden);

        public void LeavesWheel_Default() => _leavesWheel.StateMachine.SendEvent(States.Default);

        public void LeavesWheel_Animation() => _leavesWheel.StateMachine.SendEvent(States.Animation);

        public void LeavesWheel_Hide() => _leavesWheel.StateMachine.SendEvent(States.Hide);

        public void LeavesWheel_Show() => _leavesWheel.StateMachine.SendEvent(States.Show);

        public void WheelBtn_Up() => _wheelBtn.StateMachine.SendEvent(States.Up);

        public void ChestBack_Hide() => _chestBack.StateMachine.SendEvent(States.Hide);

        public void ChestBack_Show() => _chestBack.StateMachine.SendEvent(States.Show);

        #endregion

        #region injector

        #region Node names

        protected ControlNode _dim;
        protected ControlNode _leavesWheel;
        protected ButtonNode _wheelBtn;
        protected ControlNode _chestBack;
        protected ContainerNode _chestHolder;

        #endregion

        /// <summary>
        /// Each node is searched under its parent in the order dim, leaves wheel, then the button,
        /// chest back and chest holder. base.InitializeComponents runs after all five are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>("dim");
            _leavesWheel = _dim.FindById<ControlNode>("leavesWheel");
            _wheelBtn = _leavesWheel.FindById<ButtonNode>("wheelBtn");
            _chestBack = _leavesWheel.FindById<ControlNode>("chestBack");
            _chestHolder = _leavesWheel.FindById<ContainerNode>("chestHolder");

            base.InitializeComponents();
        }

        #endregion

        #endregion
    }
}
