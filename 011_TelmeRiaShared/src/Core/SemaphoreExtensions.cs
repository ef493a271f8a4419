using System.Threading;
using System.Threading.Tasks;
using Core.SemaphoreUtils;

namespace Core
{
    public static class SemaphoreExtensions
    {
        /// <summary>Waits for the semaphore; dispose the result to release it: <c>using (await s.LockAsync()) { ... }</c>.</summary>
        public static async Task<SemaphoreReleaseDisposable> LockAsync(this SemaphoreSlim semaphore, CancellationToken cancellationToken = default(CancellationToken))
        {
            await semaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
            return new SemaphoreReleaseDisposable(semaphore);
        }
    }
}
