// Stand-in for Monosyne.Threading (the platform's threads): a thread environment runs what is marshalled to it
// at once when the caller is on its thread, else queues it on the Android main looper, which the launcher drains.
// Plain: the main thread and the game thread are the one thread that starts the activity.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;

namespace Monosyne.Threading
{
    public partial interface IThreadEnvironment
    {
        int ManagedThreadId { get; }
        SynchronizationContext SynchronizationContext { get; }
        TaskScheduler TaskScheduler { get; }
        void Marshal(Action action);
        void Marshal<T>(Action<T> action, T state);
        Task MarshalAsync(Action action);
    }

    public partial class LooperThreadEnvironment : IThreadEnvironment
    {
        private readonly Handler _handler;

        public LooperThreadEnvironment(Looper looper)
        {
            _handler = new Handler(looper);
            ManagedThreadId = Thread.CurrentThread.ManagedThreadId;
            SynchronizationContext = new LooperSynchronizationContext(this);
            TaskScheduler = new LooperTaskScheduler(this);
        }

        public int ManagedThreadId { get; }
        public SynchronizationContext SynchronizationContext { get; }
        public TaskScheduler TaskScheduler { get; }
        public bool IsCurrent => Thread.CurrentThread.ManagedThreadId == ManagedThreadId;

        public void Marshal(Action action)
        {
            if (IsCurrent) action();
            else _handler.Post(action);
        }

        public void Marshal<T>(Action<T> action, T state) => Marshal(() => action(state));

        public Task MarshalAsync(Action action)
        {
            var tcs = new TaskCompletionSource<bool>();
            Marshal(() =>
            {
                try { action(); tcs.SetResult(true); }
                catch (Exception e) { tcs.SetException(e); }
            });
            return tcs.Task;
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly LooperThreadEnvironment _env;
            public LooperSynchronizationContext(LooperThreadEnvironment env) { _env = env; }
            public override void Post(SendOrPostCallback d, object state) => _env._handler.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => _env.MarshalAsync(() => d(state)).Wait();
        }

        private sealed class LooperTaskScheduler : TaskScheduler
        {
            private readonly LooperThreadEnvironment _env;
            public LooperTaskScheduler(LooperThreadEnvironment env) { _env = env; }
            protected override void QueueTask(Task task) => _env._handler.Post(() => TryExecuteTask(task));
            protected override bool TryExecuteTaskInline(Task task, bool previouslyQueued) => _env.IsCurrent && TryExecuteTask(task);
            protected override IEnumerable<Task> GetScheduledTasks() => Array.Empty<Task>();
        }
    }
}

namespace Monosyne.Threading
{
    /// <summary>Awaiting <c>SwitchContext.To(environment)</c> goes on on that thread environment (at once when already on it).</summary>
    public static class SwitchContext
    {
        public static SwitchContextAwaitable To(IThreadEnvironment environment, bool continueOnCapturedContext = true) => new SwitchContextAwaitable(environment);
        /// <summary>Awaiting <c>SwitchContext.To(pass)</c> goes on when that frame pass (e.g. Game.NextFrameActionPass) comes.</summary>
        public static Task To(Task pass) => pass;
    }

    public readonly struct SwitchContextAwaitable : System.Runtime.CompilerServices.INotifyCompletion
    {
        private readonly IThreadEnvironment _environment;

        public SwitchContextAwaitable(IThreadEnvironment environment) { _environment = environment; }

        public SwitchContextAwaitable GetAwaiter() => this;
        public bool IsCompleted => _environment == null || _environment.ManagedThreadId == Thread.CurrentThread.ManagedThreadId;
        public void OnCompleted(Action continuation) => _environment.Marshal(continuation);
        public void GetResult() { }
    }
}
