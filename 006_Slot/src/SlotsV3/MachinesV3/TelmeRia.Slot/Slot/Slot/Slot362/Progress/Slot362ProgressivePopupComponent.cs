/*
 * Lets the player open the progressive popup by tapping a scene node, but only between entering
 * the idle state and entering the make-request state. InitializeAsync finds the button, and the
 * state handlers attach and detach its click handler. Because OnIdle uses _button, InitializeAsync
 * has to complete before idle is first entered. A tap awaits the progressive controller with the
 * current stage's cancellation token, so the popup is dropped when the stage is cancelled.
 * Unsubscribe removes both state handlers and the click handler.
 */
namespace TelmeRia.Slot.Slot.Slot362.Progress
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot309.Progress;
    using Monosyne.Ext;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.StagesBase;

    /// <summary>
    /// shows the progressive popup when the touch area is clicked in idle state
    /// </summary>
    public class Slot362ProgressivePopupComponent : SlotComponent
    {
        /// <summary>
        /// Id of the scene node that InitializeAsync looks up and uses as the tap target.
        /// </summary>
        private const string TouchAreaNode = "progress_touch_area";
        private readonly IStageHolder _stageHolder;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly Slot309ProgressiveController _progressiveController;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private AbstractButtonNode _button;

        public Slot362ProgressivePopupComponent(IStageHolder stageHolder,
        ISlotSceneProvider slotSceneProvider,
        Slot309ProgressiveController progressiveController, 
        IGameStateMachine<SpinResponse> stateMachine)
        {
            _stageHolder = stageHolder;
            _slotSceneProvider = slotSceneProvider;
            _progressiveController = progressiveController;
            _stateMachine = stateMachine;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // The lookup runs once; every later subscribe and unsubscribe uses this reference.
            _button = _slotSceneProvider.SlotScene.FindById<AbstractButtonNode>(TouchAreaNode);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Idle attaches the click handler and make-request removes it, so taps only work while
            // the machine waits for the next spin.
            _stateMachine.GetIdle().Entering += OnIdle;
            _stateMachine.GetMakeRequest().Entering += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Entering -= OnMakeRequest;
            _stateMachine.GetIdle().Entering -= OnIdle;
            // Also removes the click handler, in case the component is unsubscribed while it is
            // still attached during idle.
            _button.Clicked -= OnAreaClicked;
            base.Unsubscribe();
        }

        private void OnMakeRequest()
        {
            _button.Clicked -= OnAreaClicked;
        }

        private void OnIdle()
        {
            _button.Clicked += OnAreaClicked;
        }

        private async void OnAreaClicked()
        {
            try
            {
                // The token is read at tap time, so the request is tied to whichever stage is
                // current then. Cancellation is swallowed, so leaving the stage just ends the
                // request.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await _progressiveController.ShowUserRequestProgressiveStateAsync(token);
            }
            catch (OperationCanceledException)
            {
                // fail silently
            }
        }
    }
}
