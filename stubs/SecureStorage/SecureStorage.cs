// Stand-in for the maker's SecureStorage library: the interface of a store of secret strings by key, which
// the game implements over its own key-value storage (Slots.Common.DeviceInfo.DefaultSecureStorage).
namespace SecureStorage
{
    public interface ISecureStorage
    {
        string Get(string key);
        void Set(string key, string value);
        void Remove(string key);
        void Clear();
    }
}
