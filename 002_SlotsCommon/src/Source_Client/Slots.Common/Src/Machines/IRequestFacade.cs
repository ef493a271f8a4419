/*
 * Declares three ways to run an asynchronous call: repeating it while it fails, a safe call, and a
 * silent safe call that wraps the outcome in SafeCallResult and takes no cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Utils;

namespace Slots.Common.Machines
{
  public interface IRequestFacade
  {
    Task<T> CallAndRepeatWhileFails<T>(Func<Task<T>> task, CancellationToken cancelToken = default(CancellationToken));
    Task<T> SafeCall<T>(Func<Task<T>> task, CancellationToken cancelToken = default(CancellationToken));
    Task<SafeCallResult<T>> SafeCallSilent<T>(Func<Task<T>> task);
  }
}
