/*
 * During free spins, reveals the mystery symbols and then swaps the icons. Animations are always
 * stopped afterwards, even when the reveal is cancelled or fails.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot390.Mystery;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390FreeSpinsIconReplacerWorker : IWorker
    {
        private readonly ISlot390MysteryIconReplacer _iconReplacer;
        private readonly ISlot390MysteryRevealController _mysteryRevealController;
        private readonly Slot384TokenProvider _cancellationTokenProvider;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;

        public Slot390FreeSpinsIconReplacerWorker(ISlot390MysteryIconReplacer iconReplacer, 
            ISlot390MysteryRevealController mysteryRevealController,
            Slot384TokenProvider cancellationTokenProvider,
            IResponseProvider<Slot390MaasSpinModel> responseProvider)
        {
            _iconReplacer = iconReplacer;
            _mysteryRevealController = mysteryRevealController;
            _cancellationTokenProvider = cancellationTokenProvider;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Runs only when a current spin response exists with a total free-spin count above
            // zero; otherwise the worker does nothing.
            if (_responseProvider.Current != null && _responseProvider.Current?.TotalFreeSpinCount > 0)
            {
                try
                {
                    // Uses the token from the shared token provider, not the worker token.
                    await _mysteryRevealController.RevealMysteryAsync(_cancellationTokenProvider.Token());
                    // Skipped if the reveal throws, including on cancellation.
                    _iconReplacer.ReplaceIcons();
                }
                catch (System.OperationCanceledException) { }
                finally
                {
                    // In the finally block, so it runs on success, on cancellation and on any
                    // other exception. Exceptions other than cancellation still propagate after
                    // it.
                    _mysteryRevealController.StopAnimations();
                }
            }

        }
    }
}
