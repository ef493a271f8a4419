/*
 * An in-memory key-value store backed by a dictionary; its contents vanish with the instance. Set
 * and Put do the same thing, overwriting any existing key.
 */
using System.Collections.Generic;
using Slots.Common.DeviceInfo;

namespace Slots.Common
{
    public class MemoryKeyValueStorage : IKeyValueStorage, IConsistentKeyValueStorage
    {
        private readonly Dictionary<string, object> _dic = new Dictionary<string, object>();

        public string Get(string key)
        {
            return Get<string>(key, null);
        }

        /// <summary>
        /// Casts without checking the type, so a stored int read as string throws
        /// InvalidCastException; TryGet checks the type first.
        /// </summary>
        public T Get<T>(string key, T defaultValue)
        {
            if (_dic.ContainsKey(key))
                return (T)_dic[key];
            return defaultValue;
        }

        public void Set(string key, string value)
        {
            Put(key, value);
        }

        public void Set<T>(string key, T value)
        {
            Put(key, value);
        }

        public void Put<T>(string key, T value)
        {
            _dic[key] = value;
        }

        public bool Contains(string key)
        {
            return _dic.ContainsKey(key);
        }

        public bool ContainsByType<T>(string key)
        {
            // A stored null fails the is-check, so TryGet reports false for it while Get returns
            // null.
            return Contains(key) && _dic[key] is T;
        }

        public void Clear()
        {
            _dic.Clear();
        }

        public void Remove(string key)
        {
            _dic.Remove(key);
        }

        public bool TryGet<T>(string key, out T value)
        {
            var found = ContainsByType<T>(key);
            value = found ? (T)_dic[key] : default(T);
            return found;
        }

        public IEnumerable<string> GetAllKeys()
        {
            // Returns a copy, so callers may modify the store while iterating the result.
            return new List<string>(_dic.Keys);
        }
    }
}
