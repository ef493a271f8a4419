/*
 * Disposable handler that runs an async callback for an awaitable event under a cancellation
 * token. HandleEvent returns nothing to await, while HandleEventAsync returns the task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Controllers
{
    public interface IAsyncEventsHandler: IDisposable
    {
        void HandleEvent<T>(
            T              e,
            Func<T, Task>  funcOfTask,
            CancellationToken   token) where T : IAsyncEvent;

        Task HandleEventAsync<T>(
            T              e,
            Func<T, Task>  funcOfTask,
            CancellationToken   token) where T : IAsyncEvent;
    }
}
