/*
 * Initializes the base-game bowls, then pauses through GameTimer.Wait with 300 before the worker
 * completes. Both awaits use the current stage's token instead of the token passed in.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Workers
{
    public class Slot384BowlsInitWorker : IWorker
    {
        private readonly ISlot384BowlController _bowlsController;
        private readonly IStageHolder _stageHolder;

        public Slot384BowlsInitWorker(ISlot384BowlController bowlsController, IStageHolder stageHolder)
        {
            _bowlsController = bowlsController;
            _stageHolder = stageHolder;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _bowlsController.InitBaseGameBowlsAsync(_stageHolder.CurrentStage.StageCancellationToken);
            await GameTimer.Wait(300, null, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
