/*
 * Exposes two read-only collections of IReelsIconsObject, one for icon render objects and one for
 * animated icon render objects.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using ReelsEngine.ReelsSceneObjects;
    using System.Collections.ObjectModel;

    public interface IMultiEngineIconRenderObjects
    {
        ReadOnlyCollection<IReelsIconsObject> IconRenderObjects { get; }

        ReadOnlyCollection<IReelsIconsObject> AnimIconRenderObjects { get; }
    }
}
