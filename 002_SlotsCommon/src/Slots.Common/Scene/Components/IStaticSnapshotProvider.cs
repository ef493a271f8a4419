/*
 * Wraps a given scene node in a StaticSnapshotWrapperNode.
 */
namespace Slots.Common.Scene.Components
{
    using Monosyne.Scene.V3;

    public interface IStaticSnapshotProvider
    {
        StaticSnapshotWrapperNode GetSnapshot(AbstractNode scene);
    }
}
