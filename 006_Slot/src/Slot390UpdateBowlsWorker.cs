/*
 * Refreshes the bowls through the bowls controller, bounded by the current stage's cancellation
 * token. If the refresh is cancelled, the worker simply completes instead of failing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot390.Progression;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390UpdateBowlsWorker : IWorker
    {
        private readonly Slot390BowlsController _bowlsController;
        private readonly IStageHolder _stageHolder;

        public Slot390UpdateBowlsWorker(
            Slot390BowlsController bowlsController,
            IStageHolder stageHolder)
        {
            _bowlsController = bowlsController;
            _stageHolder = stageHolder;
        }

        public async System.Threading.Tasks.Task DoWorkAsync(CancellationToken token)
        {
            try
            {   
                // The false and true flags are forwarded as the controller's options. The worker's
                // own token is not passed, so only cancelling the stage token stops this update.
                await _bowlsController.UpdateBowlsAsync(_stageHolder.CurrentStage.StageCancellationToken, false, true);
            }
            catch (System.OperationCanceledException e)
            {
                // Cancellation is treated as a normal end, so callers awaiting this worker never
                // see OperationCanceledException from the bowls update.
                return;
            }
        }
    }
}
