/*
 * Refreshes the re-spin counter through the counter controller. The refresh is bounded by the
 * current stage's cancellation token, not by the token passed to DoWorkAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390ReSpinCounterWorker : IWorker
    {
        private readonly Slot390ReSpinCounterController _respinsCounterController;
        private readonly IStageHolder _stageHolder;

        public Slot390ReSpinCounterWorker(
            Slot390ReSpinCounterController respinsCounterController,
            IStageHolder stageHolder)
        {
            _respinsCounterController = respinsCounterController;
            _stageHolder = stageHolder;
        }

        public System.Threading.Tasks.Task DoWorkAsync(CancellationToken token)
        {
            // The controller's task is returned unawaited, so any exception or cancellation it
            // produces reaches whoever awaits the worker. The value true is forwarded as the
            // controller's second argument.
            return _respinsCounterController.UpdateReSpinsCounterAsync(_stageHolder.CurrentStage.StageCancellationToken, true);
        }
    }
}
