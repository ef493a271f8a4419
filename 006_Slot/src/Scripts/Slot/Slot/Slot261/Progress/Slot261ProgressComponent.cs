/*
 * Drives slot 261's two progress panels through Slot261ProgressController. On the first entry into
 * the "InitGame" state it sets them at once from the data. Each Run animates them to the latest
 * data and holds the runner's awaiter until the animation ends or the stage is cancelled.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    /// <summary>
    /// The current and the global progress panels of slot 261 (and the slots built on it): set from the answer when the
    /// game starts, moved on after each spin.
    /// </summary>
    public class Slot261ProgressComponent : SlotComponent, IRunnerComponent
    {
        private readonly Slot261ProgressController _progressController;
        private readonly IStageHolder _stageHolder;
        private readonly BaseState _initGame;

        public Slot261ProgressComponent(Slot261ProgressController progressController, IGameStateMachine stm,
            IStageHolder stageHolder)
        {
            _progressController = progressController;
            _stageHolder = stageHolder;
            _initGame = stm.GetState<BaseState>("InitGame");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _initGame.Entered += InitializeProgress;
        }

        public override void Unsubscribe()
        {
            _initGame.Entered -= InitializeProgress;
            base.Unsubscribe();
        }

        private void InitializeProgress()
        {
            // The handler removes itself, so the instant setup happens only on the first entry
            // into InitGame after Subscribe.
            _initGame.Entered -= InitializeProgress;
            _progressController.UpdateProgress();
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            // AddRef comes before the await so the awaiter stays held during the animation; the
            // Release in finally pairs with it on success and on cancellation.
            awaiter.AddRef();

            try
            {
                // Cancelling the current stage's token stops the animation, and the
                // OperationCanceledException is swallowed so the runner still goes on.
                await _progressController.UpdateProgressAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                awaiter.Release();
            }
        }
    }
}
