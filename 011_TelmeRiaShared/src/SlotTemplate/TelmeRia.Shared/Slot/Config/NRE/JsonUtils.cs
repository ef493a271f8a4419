/*
 * Extension readers that look up a key in a JObject case-insensitively and convert it with
 * Newtonsoft's ToObject or Value. They fall back to the caller's default when the key is absent,
 * when the token is JSON null, or when the object itself is null. Every reader goes through
 * GetToken, so these three cases are treated alike.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Shared.Slot.Config.NRE
{
    /// <summary>
    /// Reads the parts of a machine's custom config (JSON): each value by its key, or the default the machine gives
    /// when the config does not hold the key.
    /// </summary>
    public static class JsonUtils
    {
        public static T ReadObject<T>(this JObject json, string key, Func<T> defaultValue)
        {
            var token = GetToken(json, key);
            // The default is a factory, so it is built only when the key is missing.
            return token != null ? token.ToObject<T>() : defaultValue();
        }

        public static int ReadInt(this JObject json, string key, int defaultValue)
        {
            var token = GetToken(json, key);
            // A value that is present but cannot be converted to int makes the conversion throw;
            // it does not fall back to the default.
            return token != null ? token.Value<int>() : defaultValue;
        }

        /// <summary>
        /// With no default given, a missing key returns null, so callers must check the result.
        /// </summary>
        public static T[] ReadArray<T>(this JObject json, string key, T[] defaultValue = null)
        {
            var token = GetToken(json, key);
            return token != null ? token.ToObject<T[]>() : defaultValue;
        }

        public static T[] ReadArray<T>(this JObject json, string key, Func<T[]> defaultValue)
        {
            var token = GetToken(json, key);
            return token != null ? token.ToObject<T[]>() : defaultValue();
        }

        public static T[][] ReadArrayOfArray<T>(this JObject json, string key, Func<T[][]> defaultValue)
        {
            var token = GetToken(json, key);
            return token != null ? token.ToObject<T[][]>() : defaultValue();
        }

        public static Dictionary<TKey, TValue> ReadDictionary<TKey, TValue>(this JObject json, string key,
            Dictionary<TKey, TValue> defaultValue = null)
        {
            var token = GetToken(json, key);
            return token != null ? token.ToObject<Dictionary<TKey, TValue>>() : defaultValue;
        }

        private static JToken GetToken(JObject json, string key)
        {
            // With OrdinalIgnoreCase, "Width" and "width" match the same entry; the
            // null-conditional covers a null json.
            var token = json?.GetValue(key, StringComparison.OrdinalIgnoreCase);
            // An explicit JSON null counts as missing, so {"key": null} yields the default instead
            // of a conversion of null.
            return token == null || token.Type == JTokenType.Null ? null : token;
        }
    }
}
