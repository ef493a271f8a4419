/*
 * A worker step that refreshes sticky icons and progress through the progressive-by-bet controller
 * at the same time, passing false to both. It throws at once if the token is already cancelled.
 * Otherwise it completes when both tasks complete.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot321.CashFalls.Workers
{
    internal class Slot321CashFallsWorker : IWorker
    {
        private readonly Slot321ProgressiveByBetController _progressiveByBetController;

        public Slot321CashFallsWorker(Slot321ProgressiveByBetController progressiveByBetController)
        {
            _progressiveByBetController = progressiveByBetController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            return Task.WhenAll(
                _progressiveByBetController.UpdateStickyIconsAsync(false, token),
                _progressiveByBetController.UpdateProgressAsync(false, token)
            );
        }
    }
}
