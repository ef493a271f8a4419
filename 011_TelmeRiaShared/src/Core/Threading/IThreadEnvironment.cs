using System.Threading;
using System.Threading.Tasks;

namespace Core.Threading
{
    /// <summary>
    /// A thread that work can be sent to: its id, its synchronization context and its task scheduler
    /// (Slots.Common.ThreadEnvironmentDecorator gives the engine's thread environments under this name).
    /// </summary>
    public interface IThreadEnvironment
    {
        int ManagedThreadId { get; }
        SynchronizationContext SynchronizationContext { get; }
        TaskScheduler TaskScheduler { get; }
    }
}
