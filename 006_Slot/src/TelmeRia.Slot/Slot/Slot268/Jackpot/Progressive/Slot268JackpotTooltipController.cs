/*
 * Implements the progress update by switching the jackpot indicator off and nothing else. No
 * jackpot node receives a progress state from it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot268.Jackpot;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive
{
    /// <summary>Below the denomination the jackpots do not progress: the indicator shows they are off.</summary>
    public class Slot268JackpotTooltipController : ISlot268JackpotProgressiveController
    {
        private readonly Slot268JackpotIndicatorSwitcher _indicatorSwitcher;

        public Slot268JackpotTooltipController(Slot268JackpotIndicatorSwitcher indicatorSwitcher)
        {
            _indicatorSwitcher = indicatorSwitcher;
        }

        public Task UpdateProgressAsync(CancellationToken token)
        {
            // This completes synchronously and ignores the token, so even a cancelled stage still
            // switches the indicator off.
            _indicatorSwitcher.Switch(false);
            return Task.CompletedTask;
        }
    }
}
