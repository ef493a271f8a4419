/*
 * Plays the current spin's win-line action on the frame pulse and then always clears the drawn
 * lines. The action type is the scatter payment line when the current response is a scatter,
 * otherwise Normal, and the factory builds the action. Cancellation is swallowed without logging,
 * and any other exception is logged with the current slot id instead of being rethrown. The final
 * clear runs on the current stage's cancellation token rather than the worker's token, so
 * cancelling the worker does not by itself stop the lines from being cleared.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext.Actions;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace TelmeRia.Slot.Slot.Slot376.WinLines.Workers
{
    public class Slot376WinLinesWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private Logger _logger = LogManager.Default.GetLogger(nameof(Slot376WinLinesWorker));

        public Slot376WinLinesWorker(
            IFramePulse framePulse,
            ICurrentSlotIdStorage currentSlotIdStorage,
            WinLineActionFactory winLineFactory,
            IReelsLinesObject lineRenderer,
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _framePulse = framePulse;
            _currentSlotIdStorage = currentSlotIdStorage;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
            _spinResponseProvider = spinResponseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // If the token is already cancelled, no action is built or played, but the finally
                // block still clears the lines.
                if (!token.IsCancellationRequested)
                {
                    var action = _winLineFactory.Create(_spinResponseProvider.Current.IsScatter
                        ? WinLineActionType.ScatterPaymentLineLine
                        : WinLineActionType.Normal);
                    await _framePulse.StartActionSafeAsync(action, token);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the worker's task completes normally
                // after a failure.
                var message = $"{nameof(Slot376WinLinesWorker)}. Error occur in {_currentSlotIdStorage.CurrentSlotId} slot. Error message: {ex.Message}";
                _logger.Error(message, ex);
            }
            finally
            {
                var action = new ClearLinesAction(_lineRenderer);
                // Uses the stage token because the worker's token may already be cancelled at this
                // point.
                await _framePulse.StartActionSafeAsync(action, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
