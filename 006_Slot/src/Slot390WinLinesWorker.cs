/*
 * Plays the win-line presentation after a spin and records whether it finished. The flag on the
 * shared played-lines provider is cleared first and set only after the line action completes, so
 * other code can tell a full play from one cut short. Whatever the outcome, the lines are then
 * cleared using the stage token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot390.Providers;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390WinLinesWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;
        private readonly ISlot390WinLinesPlayedProvider _winLinesPlayedProvider;
        private readonly ICondition _isFastSpin;

        /// <summary>
        /// Each worker instance gets its own logger, named after the class.
        /// </summary>
        private Logger _logger = LogManager.Default.GetLogger(nameof(Slot390WinLinesWorker));

        public Slot390WinLinesWorker(
            IFramePulse framePulse,
            ICurrentSlotIdStorage currentSlotIdStorage,
            WinLineActionFactory winLineFactory,
            IReelsLinesObject lineRenderer,
            IStageHolder stageHolder,
            ISlot390WinLinesPlayedProvider winLinesPlayedProvider,
            IConditionProvider conditionProvider)
        {
            _framePulse = framePulse;
            _currentSlotIdStorage = currentSlotIdStorage;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
            _winLinesPlayedProvider = winLinesPlayedProvider;
            _isFastSpin = conditionProvider.GetCondition(ConditionNames.IsFastSpinEnabled);
        }


        public async System.Threading.Tasks.Task DoWorkAsync(CancellationToken token)
        {
            // With fast spin enabled, the lines are skipped entirely and neither the completed
            // flag nor the line clearing is touched.
            if (_isFastSpin.IsSatisfied())
                return;

            _winLinesPlayedProvider.WinLineActionCompleted = false;
            try
            {
                // This early return still runs the finally block, so the lines are cleared even
                // though nothing was shown.
                if (token.IsCancellationRequested)
                    return;

                var action = _winLineFactory.Create(WinLineActionType.LinesRecreated);
                await _framePulse.StartActionSafeAsync(action, token);
                // This is reached only when the action ran without throwing. Cancellation or an
                // error leaves the flag false.
                _winLinesPlayedProvider.WinLineActionCompleted = true;
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                // Other failures are logged with the current slot id and swallowed, so the worker
                // completes normally with the flag left false.
                var logMessage = $"{nameof(Slot390WinLinesWorker)}. Error occur in {_currentSlotIdStorage.CurrentSlotId} slot. Error message: {e.Message}";
                _logger.Error(logMessage, e);
            }
            finally
            {
                var clearLinesAction = new ClearLinesAction(_lineRenderer);
                // The clear uses the stage token rather than the worker token, so a cancelled
                // worker token does not prevent the lines from being cleared.
                await _framePulse.StartActionSafeAsync(clearLinesAction, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
