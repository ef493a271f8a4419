/*
 * A key/value bag with an optional CancellationToken that travels with events. It is built
 * fluently from New() through With… calls and may then be frozen with Lock, after which each With
 * call throws. Values can come from single pairs, another dictionary or a JSON object string, and
 * later writes to a key overwrite earlier ones. TryGetByKeyAs reads a value back either as its own
 * type or through Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Newtonsoft.Json;

namespace Slots.Common.SimpleMessageManager
{
    public class EventPayload
    {
        /// <summary>
        /// A shared instance that is already locked, so no caller can add data to it.
        /// </summary>
        public static readonly EventPayload Empty = New().Lock();

        private readonly Dictionary<string, object> _data;
        private bool _isLocked;

        public IReadOnlyDictionary<string, object> Data => _data;
        public CancellationToken CancellationToken { get; private set; }

        private EventPayload()
        {
            _data = new Dictionary<string, object>();
        }

        public EventPayload With(string key, object value)
        {
            CheckIsLocked();

            TryAddKeyValue(key, value);
            return this;
        }

        public EventPayload WithCancellationToken(CancellationToken token)
        {
            CheckIsLocked();

            CancellationToken = token;
            return this;
        }

        public EventPayload WithDictionary(IReadOnlyDictionary<string, object> dictionary)
        {
            // A null dictionary is ignored before the lock check, so WithDictionary(null) returns
            // normally even on a locked payload.
            if (dictionary != null)
            {
                CheckIsLocked();

                foreach (var kv in dictionary)
                {
                    TryAddKeyValue(kv.Key, kv.Value);
                }
            }
            return this;
        }

        public EventPayload WithDictionaryStringObject(string dictionaryString)
        {
            // JSON that fails to parse becomes an empty dictionary, so malformed input adds
            // nothing instead of throwing.
            return WithDictionary(ConvertStringToDictionary(dictionaryString));
        }

        public bool TryGetByKeyAs<TPropType>(string key, out TPropType value)
        {
            if (_data.TryGetValue(key, out var outval))
            {
                // Exact type match first; otherwise, for example, an integer that Json.NET stored
                // as long can still be read as int through Convert.ChangeType.
                if (outval is TPropType typedVal)
                {
                    value = typedVal;
                    return true;
                }

                try
                {
                    if (outval != null)
                    {
                        value = (TPropType)Convert.ChangeType(outval, typeof(TPropType));
                        return true;
                    }
                }
                catch { }
            }

            // Reached for a missing key, a null value or a failed conversion.
            value = default;
            return false;
        }

        public EventPayload Lock()
        {
            _isLocked = true;
            return this;
        }

        private void CheckIsLocked()
        {
            if (_isLocked)
            {
                throw new InvalidOperationException("Data is locked. Cannot add new properties.");
            }
        }

        private void TryAddKeyValue(string key, object value)
        {
            // Inserts a new key or overwrites an existing value.
            if (!_data.ContainsKey(key))
            {
                _data.Add(key, value);
            }
            else
            {
                _data[key] = value;
            }
        }

        private Dictionary<string, object> ConvertStringToDictionary(string jsonString)
        {
            try
            {
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonString);
            }
            catch (Exception)
            {
                return new Dictionary<string, object>();
            }
        }

        public static EventPayload New() => new EventPayload();
    }
}
