/*
 * Runs the entry into free spins as one awaited sequence: reset the footer win to 0 unless this is
 * a retrigger, reset the chests, switch the knight frame to free-spins mode, swap the background,
 * then hold for 1500 on the frame-pulse timer. Each awaited step is wrapped with the worker's
 * token, so cancellation stops the chain at the current step.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.Slot.Slot361.Progression;
using TelmeRia.Core.Conditions;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361BeginFreeSpinsWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot361BackgroundController _backgroundController;
        private readonly Slot361ProgressionComponent _progressionComponent;
        private readonly Slot361KnightFrameComponent _frameComponent;
        private readonly ICondition _isRetrigger;

        public Slot361BeginFreeSpinsWorker(
            IFramePulse framePulse,
            Slot361BackgroundController backgroundController,
            Slot361ProgressionComponent progressionComponent,
            IEventAggregator eventAggregator,
            Slot361KnightFrameComponent frameComponent,
            IConditionProvider conditionProvider)
        {
            _framePulse = framePulse;
            _backgroundController = backgroundController;
            _progressionComponent = progressionComponent;
            _eventAggregator = eventAggregator;
            _frameComponent = frameComponent;
            // Looked up once here and queried on each run.
            _isRetrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (!_isRetrigger.IsSatisfied())
            {
                // On a retrigger the running win stays on the footer; the event is sent without
                // awaiting, so the chest reset does not wait for it.
                _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(0));
            }
            await _progressionComponent.ResetChestsAsync(token).WithCancellation(token);
            await _frameComponent.ChangeGameModeAsync(true, token).WithCancellation(token);
            // The background swap is synchronous and happens only after the frame has finished
            // changing mode.
            _backgroundController.ChangeBackground(true);
            await GameTimer.Wait(1500, _framePulse, token).WithCancellation(token);
        }
    }
}
