/*
 * Draws copies of one scene object flying between positions and tracks the active flights by start
 * position.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.ReferenceAnticipators;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components.ReferenceAnimation;

namespace TelmeRia.Slot.Slot.Slot135.ReferenceAnimation
{
    /// <summary>
    /// Pairs a flight's start position, already shifted by the offset, with the node it draws.
    /// </summary>
    internal struct ObjectInfo
    {
        public readonly Vector2D StartPosition;
        public readonly AbstractNode SceneObject;

        public ObjectInfo(Vector2D startPosition, AbstractNode sceneObject)
        {
            StartPosition = startPosition;
            SceneObject = sceneObject;
        }
    }

    /// <summary>
    /// Initialize must run before Start or Stop. It wraps the target object in a new ReferenceNode
    /// in the same parent and sets its blend state. Start adds a rendered copy for each flight, and
    /// Stop removes flights by start position. The object's start state is posted for the first
    /// flight and its stop state once no flights remain.
    /// </summary>
    internal class ReferenceObjectActivator : IReferenceObjectActivator
    {
        protected readonly AnimationNameConvention AnimationConvention;
        protected ReferenceNode ReferencedObject;
        protected List<ObjectInfo?> AnticipatorsByReels;

        protected MovableReferenceRenderNode Render;
        protected Vector2D Offset;

        public ReferenceObjectActivator(AnimationNameConvention animationConvention)
        {
            AnimationConvention = animationConvention;
        }

        public virtual void Initialize(AbstractNode referencedObject, MovableReferenceRenderNode render, Vector2D offset)
        {
            Offset = offset;
            Render = render;
            AnticipatorsByReels = new List<ObjectInfo?>();
            CorrectBlendMode(referencedObject);
            var parent = (ContainerNode)referencedObject.Parent;
            var model = new ReferenceNode(referencedObject.Game);
            // The object is taken out of its parent and re-added under the new model node, which
            // is then added to the same parent.
            parent.RemoveChild(referencedObject);
            model.AddChild(referencedObject);
            parent.AddChild(model);
            ReferencedObject = model;
        }

        public void Start(Vector2D startPosition, Vector2D endPosition, int duration)
        {
            // Start called before Initialize does nothing.
            if (ReferencedObject == null)
            {
                return;
            }

            // Positions are shifted by the holder's offset. Example: a start of (300, 200) with an
            // offset of (100, 50) is stored as (200, 150).
            var start = startPosition - Offset;
            var end = endPosition - Offset;

            var sceneObject = new ReferenceSceneObject
            {
                SceneObject = ReferencedObject,
                StartPosition = start,
                EndPosition = end,
                Duration = duration
            };

            Render.RenderedObjects.Add(sceneObject);

            // All is true on an empty list, so the first flight always posts the start state;
            // after that it is posted only when every recorded start differs from this one in both
            // X and Y.
            if (AnticipatorsByReels.All(a => a != null && a.Value.StartPosition.X != start.X && a.Value.StartPosition.Y != start.Y))
            {
                ReferencedObject.Children[0].PostStateMachineEvent(AnimationConvention.GetStartStateName());
            }

            AnticipatorsByReels.Add(new ObjectInfo(start, ReferencedObject));
        }

        public void Stop(Vector2D startPosition)
        {
            var start = startPosition - Offset;
            // Entries are matched on exact X and Y equality with the offset-shifted position.
            var deleteObjects = AnticipatorsByReels.Where(a => a != null && a.Value.StartPosition.X == start.X && a.Value.StartPosition.Y == start.Y).ToList();
            foreach (var value in deleteObjects)
            {
                if (value != null)
                {
                    AnticipatorsByReels.Remove(value);
                    // One rendered object with the same start is removed for each matching entry.
                    var ro = Render.RenderedObjects.FirstOrDefault(i => i.StartPosition.X == start.X && i.StartPosition.Y == start.Y);
                    if (ro != null)
                    {
                        Render.RenderedObjects.Remove(ro);
                    }

                    // The stop state is posted only once the last tracked flight has been removed.
                    if (AnticipatorsByReels.Count == 0)
                    {
                        value.Value.SceneObject.Children[0].PostStateMachineEvent(AnimationConvention.GetStopStateName());
                    }
                }
            }
        }

        private void CorrectBlendMode(AbstractNode sceneObject)
        {
            // Uses the object itself if it is a RenderStatesNode, otherwise the first one found
            // below it; without one the blend state is left unchanged.
            var models = sceneObject as RenderStatesNode ?? sceneObject.FindByType<RenderStatesNode>().FirstOrDefault();
            if (models != null)
            {
                models.RenderStates.BlendState = sceneObject.Game.RenderSupport.BlendStatesManager.NonPremultAlphaBlend;
            }
        }

        public virtual void Deinitialize()
        {
        }
    }
}
