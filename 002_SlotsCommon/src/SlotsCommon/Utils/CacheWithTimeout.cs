/*
 * Evaluates a function lazily and reuses its value until the timeout passes; because the last
 * evaluation time starts at DateTime.MinValue, the first read always evaluates.
 */
using System;
using JetBrains.Annotations;

namespace Slots.Common.Utils
{
    public class CacheWithTimeout<T>
    {
        [NotNull]
        private readonly Func<T> _func;
        private readonly TimeSpan _timeout;
        
        private T _lastValue;
        private DateTime _lastEvalTime = DateTime.MinValue;

        public CacheWithTimeout(Func<T> func, TimeSpan timeout)
        {
            _func = func;
            _timeout = timeout;
        }

        public T Value
        {
            get
            {
                // With a 5 s timeout evaluated at t=0, a read at t=3 reuses the value and a read
                // at t=6 recomputes it.
                if (_lastEvalTime + _timeout < DateTime.Now)
                {
                    _lastValue = _func();
                    _lastEvalTime = DateTime.Now;
                }

                return _lastValue;
            }
        }
    }
}
