/*
 * String-keyed store with raw string get/set, generic typed get/set, removal and an existence
 * check; the typed Get takes a fallback defaulting to default(T).
 */
namespace Slots.Common.DeviceInfo
{
    public interface IConsistentKeyValueStorage
    {
        string Get(string key);

        T Get<T>(string key, T defaultValue = default(T));

        void Set(string key, string value);

        void Set<T>(string key, T value);

        void Remove(string key);

        bool Contains(string key);
    }
}
