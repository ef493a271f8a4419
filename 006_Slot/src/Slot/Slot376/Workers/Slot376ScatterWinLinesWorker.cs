/*
 * Plays the scatter win-line action and then clears the drawn lines in a finally block. If the
 * token is already cancelled, the scatter action is skipped, but the lines are still cleared. The
 * clear runs with the current stage's cancellation token rather than the worker's token, so
 * cancelling the worker does not cancel the cleanup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot376.Workers
{
    public class Slot376ScatterWinLinesWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;

        public Slot376ScatterWinLinesWorker(
            IFramePulse framePulse,
            WinLineActionFactory winLineFactory,
            IReelsLinesObject lineRenderer,
            IStageHolder stageHolder)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                var action = _winLineFactory.Create(WinLineActionType.ScatterLine);
                await _framePulse.StartActionSafeAsync(action, token);
            }
            finally
            {
                var clearAction = new ClearLinesAction(_lineRenderer);
                // The current stage is read when the finally block runs, not when the worker
                // started.
                await _framePulse.StartActionSafeAsync(clearAction, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
