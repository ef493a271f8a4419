/*
 * Plays the re-spin win lines through the shared re-spins action provider and completes when that
 * playback task does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.ReSpins;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    internal class Slot290ReSpinWinLineWorker : IWorker
    {
        private readonly Slot280ReSpinsActionProvider _reSpinsActionProvider;

        public Slot290ReSpinWinLineWorker(Slot280ReSpinsActionProvider reSpinsActionProvider)
        {
            _reSpinsActionProvider = reSpinsActionProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            return _reSpinsActionProvider.PlayWinLinesAsync(token);
        }
    }
}
