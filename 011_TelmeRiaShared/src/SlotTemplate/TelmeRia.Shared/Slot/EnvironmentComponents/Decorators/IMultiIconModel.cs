/*
 * Exposes IIconModel instances through a read-only collection.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using ReelsEngine;
    using System.Collections.ObjectModel;

    public interface IMultiIconModel
    {
        ReadOnlyCollection<IIconModel> IconModels { get; }
    }
}
