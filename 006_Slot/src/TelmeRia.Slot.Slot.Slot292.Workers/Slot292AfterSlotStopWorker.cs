/*
 * Plays the watermark upgrade-progress action after the reels stop. It then waits for that
 * action's full duration on the game timer. Only after that wait does it start the regular-spin
 * win-line action, so win lines never begin earlier than the progress action's duration allows.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot292.Watermark;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot292.Workers
{
    public class Slot292AfterSlotStopWorker: IWorker
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IFramePulse _framePulse;
        private readonly Slot292StickyWatermarkController _watermarkController;

        public Slot292AfterSlotStopWorker(WinLineActionFactory actionFactory, IFramePulse framePulse, Slot292StickyWatermarkController watermarkController)
        {
            _actionFactory = actionFactory;
            _framePulse = framePulse;
            _watermarkController = watermarkController;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            // The action is fetched once and reused, so the timer wait below matches the exact
            // action that was started.
            var progressAction = _watermarkController.GetUpgradeProgressAction();

            await _framePulse.StartActionSafeAsync(progressAction, token);
            // The wait begins only after the start call returns, and the cast to int drops any
            // fractional part of the duration.
            await GameTimer.Wait((int) progressAction.DurationInMilliseconds, token: token);
            await _framePulse.StartActionAsync(_actionFactory.Create(WinLineActionType.RegularSpin), token);
        }
    }
}
