using System;

namespace TelmeRia.Slot.Slot.Slot310
{
    /// <summary>
    /// Marks a class of which the container keeps one instance per lifetime scope.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SharedAttribute : Attribute
    {
    }
}
