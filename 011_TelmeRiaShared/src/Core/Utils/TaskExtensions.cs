using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace Core.Utils
{
    public static class TaskExtensions
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TaskExtensions));

        /// <summary>
        /// For a task that nobody awaits: its exception is observed (and logged) so that it is not raised again as
        /// an unobserved task exception.
        /// </summary>
        public static void AvoidUnobserved(this Task task)
        {
            task.ContinueWith(t => Log.Error("Unobserved task failed", t.Exception), TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Ends with the task, or at once when the token is cancelled first (then it throws the cancellation and the
        /// task goes on by itself, its exception observed).
        /// </summary>
        public static async Task WithFastCancellation(this Task task, CancellationToken token)
        {
            if (token.CanBeCanceled && !task.IsCompleted)
            {
                var cancelled = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                using (token.Register(() => cancelled.TrySetResult(true)))
                {
                    if (await Task.WhenAny(task, cancelled.Task) != task)
                    {
                        task.AvoidUnobserved();
                        token.ThrowIfCancellationRequested();
                    }
                }
            }

            await task;
        }
    }
}
