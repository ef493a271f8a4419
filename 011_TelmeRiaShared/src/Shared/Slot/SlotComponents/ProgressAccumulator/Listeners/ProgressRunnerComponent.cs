/*
 * Runner component that holds a reference on the awaiter while the progress controller updates
 * progress, then releases it. The update is tied to the cancellation token of the stage that is
 * current when Run starts. Cancellation is caught so that Release is still reached.
 */
using TelmeRia.Core;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners
{
    using TelmeRia.Slot.Components;
    using Slots.Common.StagesBase;
    using System;

    public class ProgressRunnerComponent : SlotComponent, IRunnerComponent
    {
        private readonly IProgressController _progressController;
        private readonly IStageHolder _stageHolder;

        public ProgressRunnerComponent(IProgressController progressController, IStageHolder stageHolder)
        {
            _progressController = progressController;
            _stageHolder = stageHolder;
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            // The token is read before the await, so the update is cancelled together with the
            // stage that started it.
            var stageToken = _stageHolder.CurrentStage.StageCancellationToken;

            try
            {
                await _progressController.UpdateProgressAsync(stageToken);
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
            
            awaiter.Release();
        }
    }
}
