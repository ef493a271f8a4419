/*
 * Holds a pending task that WaitAsync hands out; TrySetResult or Dispose completes it, so leaving
 * a using block releases everyone awaiting it, and repeated completion has no further effect.
 */
using System;
using System.Threading.Tasks;

namespace Slots.Common
{
    public class TaskCompletionSourceDisposableWrapper : IDisposable
    {
        private readonly TaskCompletionSource _tcs = new TaskCompletionSource();

        public Task WaitAsync()
        {
            return _tcs?.Task ?? Task.CompletedTask;
        }

        public void TrySetResult()
        {
            _tcs?.TrySetResult();
        }

        public void Dispose()
        {
            _tcs.TrySetResult();
        }
    }
}
