/*
 * Fans one progress value out to several IProgress<T> targets. SetProgress calls them one by one
 * in array order. SetProgressAsync starts them all together; its task finishes once every target's
 * task has finished, and it faults if any of them faults.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator
{
    public class CompositeParallelProgress<T> : IProgress<T>
    {
        private readonly IProgress<T>[] _progresses;
        
        public CompositeParallelProgress(params IProgress<T>[] progresses)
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

        public Task SetProgressAsync(T data, CancellationToken token)
        {
            return Task.WhenAll(_progresses.Select(p => p.SetProgressAsync(data, token)));
        }
    }
}
