using System;
using System.Threading;

namespace Core.SemaphoreUtils
{
    /// <summary>Holds a semaphore taken by LockAsync; disposing releases it (once).</summary>
    public sealed class SemaphoreReleaseDisposable : IDisposable
    {
        private SemaphoreSlim _semaphore;

        public SemaphoreReleaseDisposable(SemaphoreSlim semaphore)
        {
            _semaphore = semaphore ?? throw new ArgumentNullException(nameof(semaphore));
        }

        public void Dispose() => Interlocked.Exchange(ref _semaphore, null)?.Release();
    }
}
