using System;

namespace TelmeRia.Slot.Slot.Slot310
{
    /// <summary>
    /// Marks a class that the container creates anew for each dependency (instance per dependency).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class TransientAttribute : Attribute
    {
    }
}
