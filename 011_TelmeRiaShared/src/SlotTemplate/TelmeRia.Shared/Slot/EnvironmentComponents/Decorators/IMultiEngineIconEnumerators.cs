/*
 * Exposes icon enumerators as a read-only list indexed by int.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using ReelsEngine;
    using System.Collections.Generic;

    public interface IMultiEngineIconEnumerators
    {
        IReadOnlyList<IIconEnumerator> IconEnumerators { get; }
    }
}
