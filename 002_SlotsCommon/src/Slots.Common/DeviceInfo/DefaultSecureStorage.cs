/*
 * Wraps a key-value store so that string values pass through CryptoService when written and read,
 * while Remove and Clear go straight to the store.
 */
using SecureStorage;

namespace Slots.Common.DeviceInfo
{
    public sealed class DefaultSecureStorage : ISecureStorage
    {
        private readonly IKeyValueStorage _storage;

        public DefaultSecureStorage(IKeyValueStorage storage)
        {
            _storage = storage;
        }

        public string Get(string key)
        {
            var value = _storage.Get<string>(key);

            // A missing key or a stored null returns null without calling Decrypt.
            if (value == null)
            {
                return null;
            }

            return CryptoService.Decrypt(value);
        }

        public void Set(string key, string value)
        {
            // Null is stored as it is rather than encrypted, which matches how Get returns null.
            var encrypted = value != null ? CryptoService.Encrypt(value) : null;

            _storage.Put(key, encrypted);
        }

        public void Remove(string key)
        {
            _storage.Remove(key);
        }

        public void Clear()
        {
            _storage.Clear();
        }
    }
}
