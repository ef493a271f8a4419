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
    }
}
