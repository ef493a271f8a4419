/*
 * Hands out one cached SettingProperty for each key, backed by key-value storage. The first
 * request for a key loads the stored value if there is one, and every property writes each change
 * back to storage through its ValueChanged handler. The overload that takes a default stores that
 * default when nothing was stored yet.
 */
using System.Collections.Concurrent;
using Slots.Common.DeviceInfo;
using Core.Utils;

namespace Slots.Common.Settings
{
    public abstract class PropertyProvider
    {
        private readonly IKeyValueStorage _storage;
        /// <summary>
        /// Properties are stored as object, so a key must always be requested with the same T or
        /// the cast throws InvalidCastException.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _keyToProperty = new ConcurrentDictionary<string, object>();

        protected PropertyProvider(IKeyValueStorage storage)
        {
            _storage = storage;
        }

        public SettingProperty<T> GetProperty<T>(string key)
        {
            return GetExistingProperty<T>(key) ?? CreateEmptyProperty<T>(key);
        }

        public SettingProperty<T> GetProperty<T>(string key, T defaultValue)
        {
            // The default is assigned through Value, so it is written to storage immediately.
            return GetExistingProperty<T>(key) ?? CreateStoredProperty(key, defaultValue);
        }

        private SettingProperty<T> GetExistingProperty<T>(string key)
        {
            if (_keyToProperty.TryGetValue(key, out var property))
            {
                return (SettingProperty<T>) property;
            }

            if (_storage.TryGet<T>(key, out var storedValue))
            {
                // Assigning the loaded value raises ValueChanged, which writes that same value
                // back to storage once.
                return CreateStoredProperty(key, storedValue);
            }

            return null;
        }

        private SettingProperty<T> CreateEmptyProperty<T>(string key)
        {
            var newProperty = CreateAndSubscribe<T>(key);
            _keyToProperty[key] = newProperty;
            return newProperty;
        }

        private SettingProperty<T> CreateStoredProperty<T>(string key, T value)
        {
            var property = CreateAndSubscribe<T>(key);
            property.Value = value;
            return property;
        }

        private SettingProperty<T> CreateAndSubscribe<T>(string key)
        {
            var property = new SettingProperty<T>();
            // Subscribes before any value is assigned, so the initial assignment is persisted too.
            property.ValueChanged += val => _storage.Put(key, val);
            _keyToProperty[key] = property;
            return property;
        }
    }
}
