using System.Threading.Tasks;

namespace Messaging
{
    /// <summary>
    /// Starts the messaging's background work (reconnects) on the thread pool, away from the caller's context.
    /// </summary>
    public class AmbientTaskFactory<TResult>
    {
        public AmbientTaskFactory()
            : this(new TaskFactory<TResult>(TaskScheduler.Default))
        {
        }

        public AmbientTaskFactory(TaskFactory<TResult> utilityTaskFactory)
        {
            UtilityTaskFactory = utilityTaskFactory;
        }

        public TaskFactory<TResult> UtilityTaskFactory { get; }
    }
}
