using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Core
{
    /// <summary>
    /// Waits for everyone who took a reference (AddRef) to give it back (Release); then its task completes with Result.
    /// </summary>
    public class Awaiter<T>
    {
        private readonly TaskCompletionSource<T> _completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        private int _references;

        public Awaiter() { }

        public Awaiter(T result)
        {
            Result = result;
        }

        public T Result { get; set; }

        public Task<T> Task => _completion.Task;

        public void AddRef() => Interlocked.Increment(ref _references);

        public void Release()
        {
            if (Interlocked.Decrement(ref _references) <= 0) _completion.TrySetResult(Result);
        }
    }

    public class Awaiter : Awaiter<bool>
    {
        public Awaiter()
        {
            Result = true;
        }
    }
}
