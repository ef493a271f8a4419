/*
 * Wraps slot server calls that are passed in as task factories, so each attempt can invoke the
 * function again. CallAndRepeatWhileFails repeats the call while it fails, SafeCall makes a
 * guarded call, and SafeCallSilent returns a SafeCallResult wrapper and takes no token. Events
 * report canceled retries and API exceptions.
 */
using ZALVETIA.Common.Model.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Machines
{
    public interface ISlotRequestFacade
    {
        event Action RetryingCanceled;
        event Action ApiException;

        Task<T> CallAndRepeatWhileFails<T>(Func<Task<T>> task, CancellationToken cancelToken = default(CancellationToken));
        Task<T> SafeCall<T>(Func<Task<T>> task, CancellationToken cancelToken = default(CancellationToken));
        Task<SafeCallResult<T>> SafeCallSilent<T>(Func<Task<T>> task);
    }
}
