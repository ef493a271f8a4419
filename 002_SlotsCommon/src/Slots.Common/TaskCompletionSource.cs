/*
 * Wraps TaskCompletionSource<object> to hand out a Task with no result that callers complete,
 * cancel or fault; completion stores null as the result. The Set methods throw once the task has
 * finished, while the Try methods return false instead.
 */
using System;
using System.Threading.Tasks;

namespace Slots.Common
{
    public class TaskCompletionSource
    {
        private readonly TaskCompletionSource<object> _tcs;

        public TaskCompletionSource()
        {
            _tcs = new TaskCompletionSource<object>();
        }

        public Task Task => _tcs.Task;
        
        public void SetCanceled()
        {
            _tcs.SetCanceled();
        }

        public bool TrySetCanceled()
        {
            return _tcs.TrySetCanceled();
        }

        public void SetResult() 
        {
            _tcs.SetResult(null);
        }

        public bool TrySetResult()
        {
            return _tcs.TrySetResult(null);
        }

        public bool TrySetException(Exception exception)
        {
            return _tcs.TrySetException(exception);
        }
    }
}
