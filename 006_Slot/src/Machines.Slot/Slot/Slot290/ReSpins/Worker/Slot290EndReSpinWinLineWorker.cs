/*
 * Plays the end-of-re-spins win presentations in a fixed order: cash sticky icon effects, then
 * jackpot sticky icon effects, then win lines. Each step is awaited before the next starts, so the
 * presentations never overlap.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    internal class Slot290EndReSpinWinLineWorker : IWorker
    {
        private readonly Slot290StickyIconsWinLinesProcessor _winLinesProcessor;
        private readonly Slot290CashIconsWinEffectProcessor _cashIconsWinEffectProcessor;
        private readonly Slot290JackpotIconsWinEffectProcessor _jackpotIconsWinEffectProcessor;

        public Slot290EndReSpinWinLineWorker(
            Slot290StickyIconsWinLinesProcessor winLinesProcessor,
            Slot290CashIconsWinEffectProcessor cashIconsWinEffectProcessor,
            Slot290JackpotIconsWinEffectProcessor jackpotIconsWinEffectProcessor
        )
        {
            _winLinesProcessor = winLinesProcessor;
            _cashIconsWinEffectProcessor = cashIconsWinEffectProcessor;
            _jackpotIconsWinEffectProcessor = jackpotIconsWinEffectProcessor;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The token goes to every step. If a step throws or is cancelled, the steps after it
            // do not run.
            await _cashIconsWinEffectProcessor.ProcessIconsAsync(token);
            await _jackpotIconsWinEffectProcessor.ProcessIconsAsync(token);
            await _winLinesProcessor.PlayWinLinesAsync(token);
        }
    }
}
