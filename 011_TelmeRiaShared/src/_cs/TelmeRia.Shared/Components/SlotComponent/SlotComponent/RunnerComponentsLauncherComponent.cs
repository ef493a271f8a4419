/*
 * When the state machine enters its stop state, runs each runner component in turn and waits for
 * each to finish before starting the next. After the last one it resumes the machine. Nothing runs
 * when the slot game is inactive or the current stage is already cancelled. Cancellation during a
 * wait ends the sequence quietly without resuming.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.SlotGame;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Components
{
    public class RunnerComponentsLauncherComponent : SlotComponent
    {
        private readonly SlotComponentContainer _slotComponentContainer;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly ISlotGame _slotGame;
        private readonly IStageHolder _stageHolder;
        private readonly TelmeRia.Core.BaseGame.GameStateMachine.States.IResponseState<SpinResponse> _stopState;

        public RunnerComponentsLauncherComponent(IGameStateMachine<SpinResponse> stm, ISlotGame slotGame,
            SlotComponentContainer slotComponentContainer, IStageHolder stageHolder)
        {
            _stm = stm;
            _slotGame = slotGame;
            _slotComponentContainer = slotComponentContainer;
            _stageHolder = stageHolder;
            // The stop state is fetched once, at construction, and the same object is used to
            // subscribe and unsubscribe.
            _stopState = _stm.GetStop();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stopState.Entered += OnStopEntered;
        }

        public override void Unsubscribe()
        {
            _stopState.Entered -= OnStopEntered;
            base.Unsubscribe();
        }

        private async void OnStopEntered()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            if (!_slotGame.Active || token.IsCancellationRequested)
                return;
            try
            {
                // Components run strictly one after another, since each awaiter's task is awaited
                // before the loop moves on.
                foreach (var component in _slotComponentContainer.RunnerComponents)
                {
                    var awaiter = new Awaiter<bool>();
                    // This reference is held across Run, so references the component takes inside
                    // Run are added first. For example, RunnerActionActivator.Start takes one and
                    // releases it when its action is done.
                    awaiter.AddRef();
                    component.Run(awaiter);
                    awaiter.Release();
                    // WithCancellation lets a stage cancellation stop the wait even if the
                    // component never releases its awaiter.
                    await awaiter.Task.WithCancellation(token);
                }

                // Reached only after every runner component has finished without cancellation.
                _stm.Resume();
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
