using System;

namespace Slots.Common.Utils
{
    /// <summary>
    /// A value handed out together with what must be done when its user is finished with it (a popped blocking
    /// action is taken off its queue, a package storage is closed): disposing the source runs that.
    /// </summary>
    public sealed class DisposableValueSource<T> : IDisposable
    {
        private readonly Action _dispose;

        public T Value { get; }

        public DisposableValueSource(T value, Action dispose)
        {
            Value = value;
            _dispose = dispose;
        }

        public void Dispose()
        {
            _dispose?.Invoke();
        }
    }
}
