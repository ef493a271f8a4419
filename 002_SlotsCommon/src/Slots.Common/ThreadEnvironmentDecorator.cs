/*
 * Adapts a Monosyne thread environment to the Core.Threading interface by forwarding the thread
 * id, synchronization context and task scheduler on every read, so code written against Core
 * schedules work on the same thread.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Threading;

namespace Slots.Common
{
    public class ThreadEnvironmentDecorator : Core.Threading.IThreadEnvironment
    {
        private readonly Monosyne.Threading.IThreadEnvironment _threadEnvironment;

        public ThreadEnvironmentDecorator(Monosyne.Threading.IThreadEnvironment threadEnvironment)
        {
            _threadEnvironment = threadEnvironment;
        }

        public int ManagedThreadId => _threadEnvironment.ManagedThreadId;
        public SynchronizationContext SynchronizationContext => _threadEnvironment.SynchronizationContext;
        public TaskScheduler TaskScheduler => _threadEnvironment.TaskScheduler;
    }
}
