/*
 * Holds key-value settings in one in-memory JSON object that is loaded from a file once. Every
 * change rewrites the whole file. All access goes through one lock. Values are converted to and
 * from JSON tokens, and a failed conversion reads as absent or as the default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Slots.Common.DeviceInfo;

namespace Slots.Common
{
    /// <summary>
    /// Key-value settings kept in a JSON file: every change is written through, so they survive a restart.
    /// </summary>
    public class FileKeyValueStorage : IKeyValueStorage, IConsistentKeyValueStorage
    {
        private readonly string _path;
        private readonly object _sync = new object();
        private readonly JObject _values;

        public FileKeyValueStorage(string path)
        {
            _path = path;
            // The file is read only here; a missing file starts an empty store, and a file that is
            // not a JSON object makes JObject.Parse throw.
            _values = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }

        public string Get(string key) => Get<string>(key, null);

        public T Get<T>(string key, T defaultValue = default(T))
        {
            lock (_sync)
            {
                if (!_values.TryGetValue(key, out var token))
                    return defaultValue;
                // A stored value that cannot convert to T returns defaultValue instead of
                // throwing.
                try { return token.ToObject<T>(); }
                catch (Exception) { return defaultValue; }
            }
        }

        public void Put<T>(string key, T value)
        {
            lock (_sync)
            {
                // Null is stored as a JSON null, so the key stays present and Contains stays true;
                // only Remove deletes it.
                _values[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                Save();
            }
        }

        public void Set(string key, string value) => Put(key, value);

        public void Set<T>(string key, T value) => Put(key, value);

        public bool Contains(string key)
        {
            lock (_sync) return _values.ContainsKey(key);
        }

        public bool ContainsByType<T>(string key)
        {
            lock (_sync)
            {
                if (!_values.TryGetValue(key, out var token))
                    return false;
                // A stored null counts for a reference type but not for a nullable value type; a
                // value that fails to convert counts as absent.
                try { return token.ToObject<T>() != null || !typeof(T).IsValueType; }
                catch (Exception) { return false; }
            }
        }

        public bool TryGet<T>(string key, out T value)
        {
            lock (_sync)
            {
                value = default(T);
                if (!_values.TryGetValue(key, out var token))
                    return false;
                // Returns true for a stored null too, with value left at its default.
                try { value = token.ToObject<T>(); return true; }
                catch (Exception) { return false; }
            }
        }

        public IEnumerable<string> GetAllKeys()
        {
            // Returns a copy of the keys, so callers can enumerate them while the store changes.
            lock (_sync) return new List<string>(((IDictionary<string, JToken>)_values).Keys);
        }

        public void Remove(string key)
        {
            lock (_sync)
            {
                _values.Remove(key);
                Save();
            }
        }

        public void Clear()
        {
            lock (_sync)
            {
                _values.RemoveAll();
                Save();
            }
        }

        private void Save()
        {
            // GetFullPath lets a bare file name resolve to the current directory; the folder is
            // created before each write.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            File.WriteAllText(_path, _values.ToString(Formatting.None));
        }
    }
}
