/*
 * Holds one typed setting that may be unset. ValueChanged is raised when an assignment changes the
 * value or sets it for the first time. Reading Value before any assignment throws, while
 * GetValueOrDefault and the implicit conversion avoid that check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Slots.Common.Settings
{
    [DebuggerDisplay("Value = {Value}")]
    public class SettingProperty<T>
    {
        private T _value;

        public event Action<T> ValueChanged = _ => { };

        public T Value
        {
            get
            {
                if (!HasValue)
                {
                    throw new InvalidOperationException("Property must have a value.");
                }

                return _value;
            }
            set
            {
                // Equal values are skipped only once a value exists, so assigning default(T) to an
                // empty property still marks it as set and raises ValueChanged.
                if (HasValue && EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }

                HasValue = true;
                _value = value;
                ValueChanged(value);
            }
        }

        public T GetValueOrDefault(T defaultValue = default(T))
        {
            if (!HasValue)
            {
                return defaultValue;
            }

            return Value;
        }

        public bool HasValue { get; private set; }

        /// <summary>
        /// Reads the backing field directly, so an unset property converts to default(T) instead of
        /// throwing.
        /// </summary>
        public static implicit operator T(SettingProperty<T> property) => property._value;
    }
}
