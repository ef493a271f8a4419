/*
 * Keeps up to a set number of disposable objects for reuse. Get pops a kept instance or creates a
 * new one. Return keeps an item while the pool is below its limit and disposes it otherwise, and
 * Clear disposes everything kept.
 */
using System;
using System.Collections.Generic;

namespace ZALVETIA.Android.Common.ANRs.Utils
{
    public class TouchDataControllerPool<T> where T : IDisposable, new()
    {
        private readonly Stack<T> _pool;
        private readonly int _maxSize;
        private readonly object _sizeCheckerLock = new object();

        public TouchDataControllerPool(int maxSize)
        {
            _maxSize = maxSize;
            _pool = new Stack<T>();
        }

        public T Get()
        {
            if (_pool.TryPop(out var item))
            {
                return item;
            }

            return new T();
        }

        public void Return(T item)
        {
            lock (_sizeCheckerLock)
            {
                // With maxSize 10 and 10 items already kept, an eleventh returned item is disposed
                // instead of pushed.
                if (_pool.Count < _maxSize)
                {
                    _pool.Push(item);
                }
                else
                {
                    item.Dispose();
                }
            }
        }

        public void Clear()
        {
            while (_pool.Count > 0)
            {
                _pool.Pop().Dispose();
            }
        }
    }
}
