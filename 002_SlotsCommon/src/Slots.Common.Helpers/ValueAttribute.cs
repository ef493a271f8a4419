using System;

namespace Slots.Common.Helpers
{
    /// <summary>
    /// The wire value of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ValueAttribute : Attribute
    {
        public ValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
