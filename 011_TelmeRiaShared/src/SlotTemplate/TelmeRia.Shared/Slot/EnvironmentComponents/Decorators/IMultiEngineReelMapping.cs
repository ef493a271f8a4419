/*
 * Exposes MultiEngineReelMapping entries as a read-only list.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using TelmeRia.Slot.MultiEngine;
    using System.Collections.Generic;

    public interface IMultiEngineReelMapping
    {
        IReadOnlyList<MultiEngineReelMapping> ReelMappings { get; }
    }
}
