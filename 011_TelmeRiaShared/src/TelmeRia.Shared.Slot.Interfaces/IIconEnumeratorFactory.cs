/*
 * Hands out an IIconEnumerator from a parameterless factory method.
 */
using ReelsEngine;

namespace TelmeRia.Shared.Slot.Interfaces
{
    public interface IIconEnumeratorFactory
    {
        IIconEnumerator CreateIconEnumerator();
    }
}
