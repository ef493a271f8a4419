/*
 * Abstracts a blocking collection and the factory that creates it, so shared code need not depend
 * on a concrete implementation.
 */
using System.Collections.Generic;

namespace Slots.Common
{
    public interface IBlockingCollectionProvider
    {
        IBlockingCollection<T> CreateCollection<T>();
    }

    public interface IBlockingCollection<T> : IEnumerable<T>
    {
        int Count { get; }

        IEnumerable<T> GetConsumingEnumerable();
        void CompleteAdding();
        void Add(T item);
        bool TryTake(out T item);
    }
}
