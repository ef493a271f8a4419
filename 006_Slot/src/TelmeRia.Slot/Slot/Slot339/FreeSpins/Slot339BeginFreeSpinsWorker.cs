/*
 * A worker step run when free spins begin. It switches the slot to mode 1 and puts on the
 * free-spin reels if the game is not yet in free spins. It then shows the counter panel, dims the
 * progress panel and waits 1000 on the frame-pulse game timer.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.FreeSpins.Indicator;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot339.FreeSpins
{
    internal class Slot339BeginFreeSpinsWorker : IWorker
    {
        private readonly IMultiModeSlotSwitcher _switcher;
        private readonly IFramePulse _framePulse;
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly IFreeSpinsIndicator _freeSpinsIndicator;
        private readonly Slot339ViewReelsController _viewReelsController;
        private readonly ICondition _isFreeSpins;

        public Slot339BeginFreeSpinsWorker(IFramePulse framePulse, IMultiModeSlotSwitcher switcher, Slot339ProgressBarController progressBarController, IFreeSpinsIndicator freeSpinsIndicator, Slot339ViewReelsController viewReelsController, IConditionProvider conditionProvider)
        {
            _switcher = switcher;
            _progressBarController = progressBarController;
            _freeSpinsIndicator = freeSpinsIndicator;
            _viewReelsController = viewReelsController;
            _framePulse = framePulse;
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }


        public Task DoWorkAsync(CancellationToken token)
        {
            // Index 1 is the mode that the end worker leaves by switching back to 0.
            _switcher.Switch(1);

            // When IsFreeSpins is already satisfied, the reels are left as they are.
            if (!_isFreeSpins.IsSatisfied())
            {
                _viewReelsController.SetFreeSpinReels();
            }

            _freeSpinsIndicator.ShowPanel();
            _progressBarController
                .DimmProgressPanel();

            // The returned task finishes only after the timer wait, and ends early if the token is
            // cancelled.
            return GameTimer.Wait(1000, _framePulse, token);
        }
    }
}
