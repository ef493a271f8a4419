/*
 * Shows and closes a GameComponent, the close being cancellable; contravariant T lets a processor
 * written for a base component serve derived ones.
 */
namespace Slots.Common.StagesBase
{
    using System.Threading;

    using global::Monosyne.Components;

    public interface INodeShowingProcessor<in T>
        where T : GameComponent
    {
        event System.Action OnCloseAnimationFinished;

        void Process(T sceneObject);

        void CloseProcess(
            T sceneObject,
            CancellationToken cancellationToken);

        void Release();
    }
}
