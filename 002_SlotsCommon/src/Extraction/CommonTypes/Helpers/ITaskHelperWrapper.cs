/*
 * Awaits a task with an int timeout and yields a bool in place of the task's own result.
 */
using System.Threading.Tasks;

namespace Slots.Common.Helpers
{
    public interface ITaskHelperWrapper
    {
        Task<bool> TryAwaitWithTimeout<T>(Task<T> task, int timeout);
    }
}
