using System.Collections.Generic;

namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// Typed key-value store offering Put, a Get with a fallback, a TryGet pattern, plain and
    /// per-type containment checks, removal, clearing and key enumeration.
    /// </summary>
    public interface IKeyValueStorage
    {
        T Get<T>(string key, T defaultValue = default(T));

        void Put<T>(string key, T value);

        bool Contains(string key);

        bool ContainsByType<T>(string key);

        void Remove(string key);

        void Clear();

        bool TryGet<T>(string key, out T value);

        IEnumerable<string> GetAllKeys();
    }
}
