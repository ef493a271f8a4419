/*
 * Abstracts a concurrent dictionary behind a provider; callers get instances from CreateCollection
 * and use try-style get and remove, an indexer, Clear and key checks.
 */
using System.Collections.Generic;

namespace Slots.Common
{
    public interface IConcurrentDictionaryProvider
    {
        IConcurrentDictionary<TKey, TValue> CreateCollection<TKey, TValue>();
    }

    public interface IConcurrentDictionary<TKey, TValue>
    {
        bool TryGetValue(TKey key, out TValue value);
        TValue this[TKey key] { get; set; }

        void Clear();
        bool TryRemove(TKey key, out TValue value);

        ICollection<TValue> Values { get; }
        bool ContainsKey(TKey key);
    }
}
