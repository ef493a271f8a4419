/*
 * Each draw moves every listed node along a straight line from its start to its end position, then
 * updates and draws it under this node's transform. A node's move is created on its first draw, so
 * objects can be added to the list between frames; this node never removes entries itself.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Graphics;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    /// <summary>
    /// Draws the referenced nodes that fly now, each moved from its start to its end position (one node serves them all).
    /// </summary>
    public class MovableReferenceRenderNode : AbstractNode
    {
        public List<ReferenceSceneObject> RenderedObjects { get; } = new List<ReferenceSceneObject>();

        public MovableReferenceRenderNode(Game game) : base(game)
        {
        }

        public override void Draw(RenderContext renderContext)
        {
            foreach (var obj in RenderedObjects)
            {
                var scene = obj?.SceneObject;
                if (scene == null) continue;

                // Made once per object, on its first draw; Duration is in milliseconds, so 500
                // runs the move over half a second.
                if (obj.MoveAction == null)
                {
                    obj.MoveAction = new MovePositionAction(obj.StartPosition, obj.EndPosition);
                    obj.MoveAction.DurationInMilliseconds = obj.Duration;
                    obj.MoveAction.WithInterpolateFunction(Vector2D.LinearInterpolation);
                    obj.MoveAction.Begin();
                    scene.TransformModel.Position = obj.StartPosition;
                }

                // Advancing by each frame's elapsed time keeps the move in step with game time.
                obj.MoveAction.Step((float)Game.GameTime.ElapsedTime.TotalMilliseconds);
                scene.TransformModel.Position = obj.MoveAction.Value;
                scene.Update(Game.GameTime, TransformModel);
                scene.Draw(renderContext);
            }
        }
    }
}
