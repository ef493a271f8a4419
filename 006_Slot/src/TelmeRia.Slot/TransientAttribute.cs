using System;

namespace TelmeRia.Slot
{
    /// <summary>
    /// Marks a slot class that lives only for the feature that uses it (a new one for each use), not for the whole
    /// slot; the slot's modules register such classes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class TransientAttribute : Attribute
    {
    }
}
