/*
 * Runs the combine step of a spin as a worker. It puts the footer into its busy-spin state, then
 * awaits the provider's pass that swaps special icons on the visible reels. Only after that pass
 * completes does it reset the current win in the footer total-win calculator.
 */
namespace TelmeRia.Slot.Slot.Slot286
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Footer;
    using Footer;
    using Slots.Common.Helpers;

    internal class Slot286CombineAnimationWorker : IWorker
    {
        private readonly Slot286CombineProvider _combineProvider;
        private readonly ISpinStopFooter _footer;
        private readonly Slot286FooterTotalWinCalculator _footerTotalWinCalculator;

        public Slot286CombineAnimationWorker(
            Slot286CombineProvider combineProvider,
            Slot286FooterTotalWinCalculator footerTotalWinCalculator,
            ISpinStopFooter footer)
        {
            _combineProvider = combineProvider;
            _footerTotalWinCalculator = footerTotalWinCalculator;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The footer switches before any substitution starts.
            _footer.ToBusySpin();

            await _combineProvider.SetSubstituteIconsAsync(token).WithCancellation(token);
            // This reset is reached only after the pass finishes. If the awaited pass throws on
            // cancellation, the current win is not reset.
            _footerTotalWinCalculator.ResetCurrentWin();
        }
    }
}
