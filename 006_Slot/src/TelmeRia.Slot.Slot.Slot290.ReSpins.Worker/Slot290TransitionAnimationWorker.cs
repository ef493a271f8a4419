/*
 * Shows the re-spin transition through its holder and finishes when that show task completes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290TransitionAnimationWorker : IWorker
    {
        private readonly Slot290ReSpinTransitionHolder _holder;

        public Slot290TransitionAnimationWorker(Slot290ReSpinTransitionHolder holder)
        {
            _holder = holder;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            return _holder.ShowAsync(token);
        }
    }
}
