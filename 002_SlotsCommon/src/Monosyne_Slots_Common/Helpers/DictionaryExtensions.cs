/*
 * Typed read helpers for string-keyed object dictionaries; every public method goes through one
 * converter that tries a direct type match, then Convert.ChangeType, and logs a warning when
 * conversion throws.
 */
using System;
using System.Collections.Generic;
using XLog;

namespace Slots.Common.Helpers
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns defaultValue when the key is missing, its value is null or it cannot be
        /// converted, so the caller cannot tell these three cases apart.
        /// </summary>
        public static T GetValueOrDefault<T>(this IReadOnlyDictionary<string, object> dictionary,
            string key, T defaultValue = default)
        {
            if (!dictionary.TryConvertValue<T>(key, out var value))
            {
                return defaultValue;
            }

            return value;
        }

        public static T GetRequiredValue<T>(this IReadOnlyDictionary<string, object> dictionary,
            string key)
        {
            if (!dictionary.ContainsKey(key))
            {
                throw new KeyNotFoundException($"The key '{key}' was not found in the dictionary.");
            }

            // A key that is present but holds null, or a value that fails to convert, ends in the
            // InvalidCastException below.
            if (dictionary.TryConvertValue<T>(key, out var value))
            {
                return value;
            }

            throw new InvalidCastException($"The value for key '{key}' is not of type {typeof(T).Name}.");
        }

        public static bool TryGetValue<T>(this IReadOnlyDictionary<string, object> dictionary,
            string key, out T value)
        {
            return dictionary.TryConvertValue(key, out value);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DictionaryExtensions));

        private static bool TryConvertValue<T>(this IReadOnlyDictionary<string, object> dictionary,
            string key, out T value)
        {
            value = default;
            if (!dictionary.TryGetValue(key, out var objValue) || objValue == null)
            {
                return false;
            }

            // A value that already is a T is returned as is, with no conversion or logging.
            if (objValue is T tValue)
            {
                value = tValue;
                return true;
            }

            try
            {
                Type targetType = typeof(T);

                // Convert.ChangeType uses the current culture; for example a boxed long 5 read as
                // int gives 5, while the string "abc" read as int throws and is logged.
                value = (T)Convert.ChangeType(objValue, targetType);
                return true;
            }
            catch (Exception e)
            {
                Log.Warn($"Failed to convert value for key '{key}' from type {objValue.GetType().Name} to {typeof(T).Name}. Value: {objValue}", e);
            }

            return false;
        }
    }
}
