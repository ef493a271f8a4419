/*
 * Exposes IReelsConfig instances through a read-only collection.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using ReelsEngine;
    using System.Collections.ObjectModel;

    public interface IMultiReelsConfigs
    {
        ReadOnlyCollection<IReelsConfig> ReelsConfigs { get; }
    }
}
