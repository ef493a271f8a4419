/*
 * Abstracts an enumerable concurrent queue, with a try-style dequeue, and a provider that creates
 * queues of any element type.
 */
using System.Collections.Generic;

namespace Slots.Common
{
    public interface IConcurrentQueueProvider
    {
        Slots.Common.IConcurrentQueue<T> CreateQueue<T>();
    }

    public interface IConcurrentQueue<T> : IEnumerable<T>
    {
        bool TryDequeue(out T result);
        void Enqueue(T item);
        int Count { get; }
    }

}
