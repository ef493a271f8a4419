/*
 * Runs an IWorker as a slot runner component under the current stage's cancellation token,
 * bracketing the run with AddRef and Release on the awaiter it is given.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Components;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.WorkersInfra
{
    public class WorkerRunnerSlotComponent : SlotComponent, IRunnerComponent
    {
        private readonly IWorker _worker;
        private readonly IStageHolder _stageHolder;

        public WorkerRunnerSlotComponent(IWorker worker, IStageHolder stageHolder)
        {
            _worker = worker;
            _stageHolder = stageHolder;
        }

        /// <summary>
        /// The method is async void, so the caller gets no task and the awaiter's reference count
        /// is the only sign of completion. Cancellation is swallowed, and other exceptions are not
        /// caught here, though Release still runs for them.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            try
            {
                awaiter.AddRef();
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await _worker.DoWorkAsync(token);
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
