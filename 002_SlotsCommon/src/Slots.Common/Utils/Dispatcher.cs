/*
 * Routes delegates onto the thread owned by an IThreadEnvironment. Fire-and-forget calls go
 * through the environment's Marshal. The Async variants run the delegate inline when the caller is
 * already on that thread, and otherwise start it through a TaskFactory bound to the environment's
 * TaskScheduler. When the configuration flag is on, each delegate is first wrapped so that a
 * failure is logged with the calling member's name and then rethrown.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Threading;
using Slots.Common.Config;
using XLog;

namespace Slots.Common
{
    public class Dispatcher : IDispatcher
    {
        private static Logger Log = LogManager.Default.GetLogger("Dispatcher");

        private readonly IThreadEnvironment _threadEnvironment;
        private readonly TaskFactory _uiThreadTaskFactory;
        private readonly bool _wrapWithLogs;

        public Dispatcher(IThreadEnvironment threadEnvironment, IDynamicConfig dynamicConfig)
        {
            _threadEnvironment = threadEnvironment;
            _uiThreadTaskFactory = new TaskFactory(threadEnvironment.TaskScheduler);
            // The flag is read once here, so later configuration changes do not affect this
            // instance; a null config means no wrapping.
            _wrapWithLogs = dynamicConfig?.GetValueSafe<bool>("logging:dispatching_enabled") ?? false;
        }

        public void ToGameThread(Action action, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            var runDelegate = _wrapWithLogs
                ? Wrap(action, caller)
                : action;

            _threadEnvironment.Marshal(runDelegate);
        }

        public void ToGameThread<T>(Action<T> action, T state, [System.Runtime.CompilerServices.CallerMemberName]  string caller = "")
        {
            var callable = _wrapWithLogs
                ? Wrap(action, caller)
                : action;

            // The explicit Action<T> cast fixes the delegate type the lambda binds to, so the
            // state is handed to Marshal along with it.
            _threadEnvironment.Marshal((Action<T>) (s =>
            {
                callable(s);
            }), state);
        }

        public Task ToGameThreadAsync(Action action, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            var callable = _wrapWithLogs
                ? Wrap(action, caller)
                : action;

            // Routes through the Func<Task> overload and unwraps its Task<Task>, so the returned
            // task completes once the action has run on the game thread, and an exception from the
            // action faults that task.
            return ToGameThreadAsync(async () =>
            {
                callable();
            },caller).Unwrap();
        }


        public Task<T> ToGameThreadAsync<T>(Func<T> func, [System.Runtime.CompilerServices.CallerMemberName]  string caller = "")
        {
            var actualFunction = _wrapWithLogs
                ? Wrap(func, caller)
                : func;

            // On the game thread the function runs synchronously and its result is wrapped in a
            // completed task, so no work is queued; an exception then propagates from this call
            // instead of faulting the returned task.
            return _threadEnvironment.ManagedThreadId == Environment.CurrentManagedThreadId
                ? Task.FromResult(actualFunction())
                : _uiThreadTaskFactory.StartNew(actualFunction);
        }

        /// <summary>
        /// Returns only the outer task of the started function, so callers must Unwrap it, as
        /// ToGameThreadAsync(Action) does, to see the inner task finish or fail; here caller is not
        /// filled in automatically and defaults to an empty string.
        /// </summary>
        public Task<Task> ToGameThreadAsync(Func<Task> func, string caller = "")
        {
            var actualFunction = _wrapWithLogs
                ? Wrap(func, caller)
                : func;

            return _threadEnvironment.ManagedThreadId == Environment.CurrentManagedThreadId
                ? Task.FromResult(actualFunction())
                : _uiThreadTaskFactory.StartNew(actualFunction);
        }

        public Task<Task<T>> ToGameThreadAsync<T>(Func<Task<T>> func, string caller = "")
        {
            var actualFunction = _wrapWithLogs
                ? Wrap(func, caller)
                : func;

            return _threadEnvironment.ManagedThreadId == Environment.CurrentManagedThreadId
                ? Task.FromResult(actualFunction())
                : _uiThreadTaskFactory.StartNew(actualFunction);
        }

        /// <summary>
        /// The bare throw rethrows the original exception with its stack trace, so logging does not
        /// change what the caller sees.
        /// </summary>
        private Action Wrap(Action action, string callerName)
        {
            return () =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Log.Error("Action failed: " + callerName, e);
                    throw;
                }
            };
        }

        private Action<T> Wrap<T>(Action<T> action, string callerName)
        {
            return state =>
            {
                try
                {
                    action(state);
                }
                catch (Exception e)
                {
                    Log.Error("Action failed: " + callerName, e);
                    throw;
                }
            };
        }

        private Func<T> Wrap<T>(Func<T> func, string callerName)
        {
            return () =>
            {
                try
                {
                    return func();
                }
                catch (Exception e)
                {
                    Log.Error("Function failed: " + callerName, e);
                    throw;
                }
            };
        }

        private Func<Task> Wrap(Func<Task> func, string callerName)
        {
            // Awaiting inside the wrapper logs failures of the returned task as well as
            // synchronous throws from func.
            return async () =>
            {
                try
                {
                    await func();
                }
                catch (Exception e)
                {
                    Log.Error("Function failed: " + callerName, e);
                    throw;
                }
            };
        }

        private Func<Task<T>> Wrap<T>(Func<Task<T>> func, string callerName)
        {
            return async () =>
            {
                try
                {
                    return await func();
                }
                catch (Exception e)
                {
                    Log.Error("Function failed: " + callerName, e);
                    throw;
                }
            };
        }
    }
}
