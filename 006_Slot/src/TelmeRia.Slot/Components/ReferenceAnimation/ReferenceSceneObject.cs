using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    /// <summary>
    /// A node drawn by a MovableReferenceRenderNode: it moves from its start to its end position in its duration.
    /// </summary>
    public class ReferenceSceneObject
    {
        public AbstractNode SceneObject;
        public Vector2D StartPosition;
        public Vector2D EndPosition;
        public float Duration;

        /// <summary>The move the render node runs for it; made when it is first drawn.</summary>
        public MovePositionAction MoveAction;
    }
}
