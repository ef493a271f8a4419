/*
 * Wraps a server-call delegate in one of three error policies, and no method keeps state between
 * calls. The two events let a listener react to each failed attempt and to a cancelled retry loop.
 */
using ZALVETIA.Common.Model.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The slot's calls to the server: repeated while they fail (until the token cancels the retrying), called once
    /// (a failure gives the default result), or called silently (the result says whether it succeeded).
    /// </summary>
    public class SlotRequestFacade : ISlotRequestFacade
    {
        private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(1);

        public event Action RetryingCanceled;
        public event Action ApiException;

        /// <summary>
        /// Loops until the call returns, and each failure other than cancellation raises
        /// ApiException and waits RetryDelay before the next try. A call that fails twice and then
        /// succeeds raises ApiException twice and takes about two extra seconds.
        /// </summary>
        public async Task<T> CallAndRepeatWhileFails<T>(Func<Task<T>> task, CancellationToken cancelToken = default(CancellationToken))
        {
            while (true)
            {
                try
                {
                    return await task();
                }
                catch (OperationCanceledException) when (cancelToken.IsCancellationRequested)
                {
                    // A cancellation while the token is cancelled ends the loop as a
                    // RetryingCanceledException. One not caused by cancelToken matches neither
                    // filter and reaches the caller unchanged.
                    RetryingCanceled?.Invoke();
                    throw new Network.RetryingCanceledException();
                }
                catch (Exception ex) when (!(ex is OperationCanceledException))
                {
                    ApiException?.Invoke();
                }

                try
                {
                    await Task.Delay(RetryDelay, cancelToken);
                }
                catch (OperationCanceledException)
                {
                    RetryingCanceled?.Invoke();
                    throw new Network.RetryingCanceledException();
                }
            }
        }

        public async Task<T> SafeCall<T>(Func<Task<T>> task, CancellationToken cancelToken = default(CancellationToken))
        {
            try
            {
                return await task();
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                ApiException?.Invoke();
                // A failure gives default(T), null for reference types, while a cancellation still
                // propagates.
                return default(T);
            }
        }

        public async Task<SafeCallResult<T>> SafeCallSilent<T>(Func<Task<T>> task)
        {
            var result = new SafeCallResult<T>();
            try
            {
                // Every exception, cancellation included, is swallowed; Success stays false and
                // Result keeps its default unless the call returned.
                result.Result = await task();
                result.Success = true;
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
