using Monosyne;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components.ReferenceAnimation;

namespace TelmeRia.Slot.Slot.Slot135.ReferenceAnimation
{
    /// <summary>
    /// Flies a referenced node (slot 135's expanding wild, "exp_fly") over its render node: the activator that
    /// ReferenceFlyingAnimationComponent drives.
    /// </summary>
    internal interface IReferenceObjectActivator
    {
        void Initialize(AbstractNode referencedObject, MovableReferenceRenderNode render, Vector2D offset);
        void Start(Vector2D startPosition, Vector2D endPosition, int duration);
        void Stop(Vector2D startPosition);
        void Deinitialize();
    }
}
