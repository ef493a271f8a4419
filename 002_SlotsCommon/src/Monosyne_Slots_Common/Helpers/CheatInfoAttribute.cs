/*
 * Attribute carrying an example string and a required flag, both set by the constructor and left
 * writable.
 */
using System;

namespace Slots.Common.Helpers
{
    public class CheatInfoAttribute : Attribute
    {
        public string Example { get; set; }

        public bool IsRequired { get; set; }

        public CheatInfoAttribute(string example, bool isRequired)
        {
            Example = example;
            IsRequired = isRequired;
        }
    }
}
