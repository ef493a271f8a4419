/*
 * Instance wrapper over TaskHelpers.TryAwaitWithTimeout, exposed through the ITaskHelperWrapper
 * interface.
 */
using System.Threading.Tasks;

namespace Slots.Common.Helpers
{
    public class TaskHelperWrapper : ITaskHelperWrapper
    {
        public Task<bool> TryAwaitWithTimeout<T>(Task<T> task, int timeout)
        {
            return TaskHelpers.TryAwaitWithTimeout(task, timeout);
        }
    }
}
