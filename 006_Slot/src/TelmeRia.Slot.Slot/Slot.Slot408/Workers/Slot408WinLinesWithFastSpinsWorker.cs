/*
 * Plays all win lines once per spin unless fast spin is enabled, then clears them. Cancellation
 * ends quietly, and other errors are logged with the current slot id. The finally block clears
 * lines on every path through the try, using the stage's token, so clearing is tied to the stage
 * rather than to the worker's token.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    using Monosyne;
    using Monosyne.Ext;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot408WinLinesWithFastSpinsWorker : IWorker
    {
        private const string LoggerName = "Slot408WinLinesWithFastSpinsWorker";

        private readonly IFramePulse _framePulse;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;
        private readonly ICondition _isFastSpin;
        /// <summary>
        /// Logger named after the worker, so error entries can be filtered by that name.
        /// </summary>
        private Logger _logger = LogManager.Default.GetLogger(LoggerName);

        public Slot408WinLinesWithFastSpinsWorker(IFramePulse framePulse,
            ICurrentSlotIdStorage currentSlotIdStorage,
            WinLineActionFactory winLineFactory,
            IReelsLinesObject lineRenderer,
            IStageHolder stageHolder,
            IConditionProvider conditionProvider)
        {
            _framePulse = framePulse;
            _currentSlotIdStorage = currentSlotIdStorage;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Fast spin returns before the try, so no lines are drawn and none are cleared here.
            if (_isFastSpin.IsSatisfied())
            {
                return;
            }
            
            try
            {
                // This return still passes through finally, so lines are cleared even when nothing
                // was drawn.
                if (token.IsCancellationRequested)
                {
                    return;
                }
                
                // One action covers every winning line, not a single line.
                var animationAction = _winLineFactory.Create(WinLineActionType.AllWinLines);
                await _framePulse.StartActionSafeAsync(animationAction, token);
            }
            catch (System.OperationCanceledException)
            {
                // ignore
                return;
            }
            catch (System.Exception ex)
            {
                // The message carries the worker name, the current slot id and the error text; the
                // exception itself is passed to the logger too.
                var message = $"{LoggerName}. Error occur in {_currentSlotIdStorage.CurrentSlotId} slot. Error message: {ex.Message}";
                _logger.Error(message, ex);
                return;
            }
            finally
            {
                var clearLinesAction = new ClearLinesAction(_lineRenderer);
                // Awaited inside finally, so the worker's task completes only after clearing has
                // run.
                await _framePulse.StartActionSafeAsync(clearLinesAction, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
