/*
 * Reuses objects built by a factory. The queue is filled with initialCapacity objects up front,
 * TakeOne dequeues one or builds a new one when the queue is empty, and Return puts an object
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common
{
    public class ObjectPool<T>:IDisposable
    {
        private readonly Func<T> _factory;
        private readonly Queue<T> _queue;

        public ObjectPool(Func<T> factory, int initialCapacity)
        {
            _factory = factory;
            _queue = new Queue<T>(Enumerable.Range(1, initialCapacity).Select(_ => factory.Invoke()));
        }

        public T TakeOne()
        {
            if (_queue.Count > 0)
            {
                return _queue.Dequeue();
            }
            return _factory.Invoke();
        }

        public void Return(T obj)
        {
            _queue.Enqueue(obj);
        }

        /// <summary>
        /// Only objects now in the queue are disposed; those still handed out are not.
        /// </summary>
        public void Dispose()
        {
            foreach (var d in _queue.OfType<IDisposable>())
            {
                d.Dispose();
            }
        }
    }
}
