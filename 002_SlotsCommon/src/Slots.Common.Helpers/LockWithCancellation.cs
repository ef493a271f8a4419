/*
 * Serializes asynchronous work behind a one-slot semaphore, and each new request cancels the token
 * held by the request before it. ExecuteWithCancellationAsync swaps in a fresh
 * CancellationTokenSource under a lock. It then waits on the semaphore with the new token and
 * returns the SemaphoreReleaseDisposable that LockAsync produces. Token exposes the current
 * source's token, so running work can check whether a newer request has arrived.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.SemaphoreUtils;
using JetBrains.Annotations;

namespace Slots.Common.Helpers
{
    public class LockWithCancellation : IDisposable
    {
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        private CancellationTokenSource _ctSource = new CancellationTokenSource();
        private bool _isDisposed;
        private readonly object _ctSourceLock = new object();

        [MustDisposeResource]
        [SuppressMessage("ReSharper", "PossibleInvalidOperationException", Justification = "Recursive call can never happen.")]
        [Obsolete("Please use ExecuteWithCancellationTaggedAsync instead")]
        public async Task<SemaphoreReleaseDisposable> ExecuteWithCancellationAsync(ExecuteLockType executeLockType = ExecuteLockType.FirstAndLast)
        {
            if (executeLockType == ExecuteLockType.FirstOnly)
            {
                if (IsSemaphoreLocked)
                {
                    // With FirstOnly, a request that finds the semaphore already held gives up at
                    // once, before it cancels anyone.
                    throw new OperationCanceledException();
                }
            }

            // Cancel the last request so this operation is the only one running
            CancellationToken token;
            // Cancel, dispose and replace run together under _ctSourceLock, so concurrent callers
            // never touch a source another caller is swapping out.
            lock (_ctSourceLock)
            {
                _ctSource.Cancel();
                _ctSource.Dispose();
                _ctSource = new CancellationTokenSource();
                token = _ctSource.Token;
            }

            try
            {
                // Wait for the semaphore until only our request is left							
                return await _semaphore.LockAsync(token);
            }
            catch (ObjectDisposedException)
            {
                // A semaphore disposed by Dispose reaches callers as cancellation, the same as
                // being superseded.
                throw new OperationCanceledException();
            }
        }

        public bool IsSemaphoreLocked
        {
            get { return _semaphore.CurrentCount == 0; }
        }

        public CancellationToken Token
        {
            get { return _ctSource.Token; }
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _ctSource.Dispose();

            // The semaphore is disposed only once a slot can be taken, so a current holder
            // finishes first.
            _semaphore.WaitAsync().ContinueWith(t => _semaphore.Dispose());

            _isDisposed = true;
        }
    }
}
