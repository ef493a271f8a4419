/*
 * Shares arbitrary objects between parts of the slot under string tags. Values are stored as
 * object and cast back to the requested type on read.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.SharedServices
{
    public class SlotSharedDataStorage : ISlotSharedDataStorage
    {
        private readonly IDictionary<string, object> _data = new Dictionary<string, object>();

        /// <summary>
        /// Overwrites any value already stored under the tag.
        /// </summary>
        public void Set<T>(string tag, T response)
        {
            _data[tag] = response;
        }
        
        public bool ContainsTag(string tag)
        {
            return _data.ContainsKey(tag);
        }

        public T Get<T>(string tag)
        {
            // A missing tag throws KeyNotFoundException, and a stored value that is not a T throws
            // InvalidCastException.
            return (T)_data[tag];
        }

        public T GetValueOrDefault<T>(string tag)
        {
            // A missing tag yields default(T), for example 0 for int or null for a class.
            return _data.TryGetValue(tag, out var value) ? (T)value : default;
        }

        public void Clear(string tag)
        {
            // Removing a tag that is not present does nothing.
            _data.Remove(tag);
        }

        public void ClearAll()
        {
            _data.Clear();
        }
    }
}
