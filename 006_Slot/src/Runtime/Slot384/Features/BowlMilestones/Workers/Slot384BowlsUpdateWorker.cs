/*
 * Runs the bowl update bound to the current stage's cancellation token, ignoring the token passed
 * in. Cancellation ends the work quietly; any other exception still propagates.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Workers
{
    public class Slot384BowlsUpdateWorker : IWorker
    {
        private readonly ISlot384BowlController _bowlsController;
        private readonly IStageHolder _stageHolder;

        public Slot384BowlsUpdateWorker(ISlot384BowlController bowlsController, IStageHolder stageHolder)
        {
            _bowlsController = bowlsController;
            _stageHolder = stageHolder;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                await _bowlsController.UpdateAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
