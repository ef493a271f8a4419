/*
 * Turns a single raise of an event into a Task that completes with the event's value, or is
 * cancelled through a token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace Slots.Common.Utils
{
    public static class TaskUtils
    {
        /// <summary>
        /// Shared, already completed task for methods that return Task&lt;Unit&gt;.
        /// </summary>
        public static readonly Task<Unit> CompletedTask = Task.FromResult(Unit.Nothing);

        public static Task FromEvent(Action<Action> subscribe, Action<Action> unSubscribe, CancellationToken cancellationToken = default(CancellationToken))
        {
            var taskSource = new TaskCompletionSource<object>();
            Action action = null;
            // The handler detaches itself on the first raise, so later raises leave the task
            // alone.
            action = () =>
            {
                unSubscribe(action);
                taskSource.TrySetResult(null);
            };
            subscribe(action);

            var registration = cancellationToken.Register(() =>
            {
                // Unsubscribes only when cancellation wins; if the event completed the task first,
                // the handler has already detached itself.
                if (taskSource.TrySetCanceled())
                {
                    unSubscribe(action);
                }
            });
            // Once the task finishes by either path, the token registration is disposed, so a
            // later cancellation runs nothing.
            taskSource.Task.ContinueWith(_ => registration.Dispose(), TaskContinuationOptions.ExecuteSynchronously);

            return taskSource.Task;
        }

        public static Task<T> FromEvent<T>(Action<Action<T>> subscribe, Action<Action<T>> unSubscribe, CancellationToken cancellationToken = default(CancellationToken))
        {
            var taskSource = new TaskCompletionSource<T>();
            Action<T> action = null;
            // Follows the same flow as the non-generic version, with the event argument becoming
            // the result.
            action = (T result) =>
            {
                unSubscribe(action);
                taskSource.TrySetResult(result);
            };
            subscribe(action);

            var registration = cancellationToken.Register(() =>
            {
                if (taskSource.TrySetCanceled())
                {
                    unSubscribe(action);
                }
            });
            taskSource.Task.ContinueWith(_ => registration.Dispose(), TaskContinuationOptions.ExecuteSynchronously);

            return taskSource.Task;
        }
    }
}
