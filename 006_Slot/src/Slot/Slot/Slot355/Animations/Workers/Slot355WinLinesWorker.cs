/*
 * Runs the Auto win line animation as a cancellable worker and clears the lines when it ends.
 * DoWorkAsync gets the action from WinLineActionFactory and runs it on the frame pulse with the
 * worker's token. Cancellation is swallowed, and any other exception is logged together with the
 * current slot id. The finally block clears the lines using the current stage's cancellation token
 * rather than the worker's, so the clear is not tied to the worker being cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot355.Animations.Workers
{
    public class Slot355WinLinesWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;
        private Logger _logger = LogManager.Default.GetLogger(nameof(Slot355WinLinesWorker));

        public Slot355WinLinesWorker(
            IFramePulse framePulse,
            ICurrentSlotIdStorage currentSlotIdStorage,
            WinLineActionFactory winLineFactory,
            IReelsLinesObject lineRenderer,
            IStageHolder stageHolder)
        {
            _framePulse = framePulse;
            _currentSlotIdStorage = currentSlotIdStorage;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // A token that is already cancelled skips the animation, but the finally block
                // still runs the line clear.
                if (!token.IsCancellationRequested)
                {
                    var action = _winLineFactory.Create(WinLineActionType.Auto);
                    await _framePulse.StartActionSafeAsync(action, token);
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            catch (Exception e)
            {
                // The message records the worker name, the current slot id and the error text, and
                // the exception itself is also passed to the logger.
                string message = $"{nameof(Slot355WinLinesWorker)}. Error occur in {_currentSlotIdStorage.CurrentSlotId} slot. Error message: {e.Message}";
                _logger.Error(message, e);
            }
            finally
            {
                // A new ClearLinesAction on the renderer is started on every exit path: normal
                // completion, cancellation or a logged error.
                var stopLine = new ClearLinesAction(_lineRenderer);
                await _framePulse.StartActionSafeAsync(stopLine, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
