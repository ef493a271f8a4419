/*
 * Fans one progress value out to several IProgress<T> targets in array order. Unlike the parallel
 * composite, SetProgressAsync awaits each target before starting the next, so if one target's task
 * faults or is cancelled, the later targets are never called.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator
{
    public class CompositeSequenceProgress<T> : IProgress<T>
    {
        private readonly IProgress<T>[] _progresses;
        
        public CompositeSequenceProgress(params IProgress<T>[] progresses)
        {
            _progresses = progresses;
        }
        
        public void SetProgress(T data)
        {
            foreach (var progress in _progresses)
            {
                progress.SetProgress(data);
            }
        }

        public async Task SetProgressAsync(T data, CancellationToken token)
        {
            foreach (var progress in _progresses)
            {
                await progress.SetProgressAsync(data, token);
            }
        }
    }
}
