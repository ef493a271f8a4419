namespace Slots.Common.Controllers
{
    using System;
    using System.Threading.Tasks;
    using Monosyne;

    /// <summary>A controller that ends with a result: Result finishes when it completes, fails or is cancelled (or disposed).</summary>
    public abstract class ControllerWithResultBase<TResult> : ControllerBase
    {
        private readonly TaskCompletionSource<TResult> _result = new TaskCompletionSource<TResult>();

        public Task<TResult> Result => _result.Task;

        public bool IsCompleted => _result.Task.IsCompleted;

        protected void Complete(TResult result)
        {
            _result.TrySetResult(result);
        }

        protected void Fail(Exception exception)
        {
            _result.TrySetException(exception);
        }

        protected void Cancel()
        {
            _result.TrySetCanceled();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _result.TrySetCanceled();
        }
    }

    /// <summary>A controller whose result is only that it has ended.</summary>
    public abstract class ControllerWithResultBase : ControllerWithResultBase<Unit>
    {
    }
}
