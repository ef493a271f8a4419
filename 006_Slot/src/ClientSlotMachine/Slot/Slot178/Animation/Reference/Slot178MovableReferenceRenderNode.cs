/*
 * Draws flying reference objects, each moving in a straight line from its start to its end
 * position at a fixed rotation angle. Other code adds objects to RenderedObjectsWithAngle and
 * removes them. The first Draw that sees an object gives it a move action, and later Draw calls
 * advance that action by the frame's elapsed time.
 */
namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using System.Collections.Generic;
    using Monosyne;
    using Monosyne.Graphics;
    using Monosyne.Scene.V3;
using TelmeRia.Slot.Components.ReferenceAnimation;

    internal class Slot178MovableReferenceRenderNode : MovableReferenceRenderNode, IReference178FlyingObjectConteiner
    {
        public List<Slot178ReferenceFlyingObject> RenderedObjectsWithAngle { get; }

        public Slot178MovableReferenceRenderNode(Game game) : base(game)
        {
            this.RenderedObjectsWithAngle = new List<Slot178ReferenceFlyingObject>();
        }

        public override void Draw(RenderContext renderContext)
        {
            if (this.RenderedObjectsWithAngle.Count == 0)
            {
                return;
            }

            foreach (var obj in this.RenderedObjectsWithAngle)
            {
                var scene = obj?.SceneObject as ControlNode;
                if (scene != null)
                {
                    // A null MoveAction marks an object not yet drawn, so its action is built and
                    // started only once, and the node is placed at the start before the first
                    // step.
                    if (obj.MoveAction == null)
                    {
                        obj.MoveAction = this.BuildMoveAction(obj);
                        obj.MoveAction.Begin();
                        scene.TransformModel.Position = obj.StartPosition;
                        scene.TransformModel.Angle = obj.Angle;
                    }

                    // Stepping by elapsed milliseconds ties the flight to real time. The node is
                    // then updated with this node's transform as parent and drawn.
                    obj.MoveAction.Step((float)this.Game.GameTime.ElapsedTime.TotalMilliseconds);
                    scene.TransformModel.Position = obj.MoveAction.Value;
                    scene.TransformModel.Angle = obj.Angle;
                    scene.Update(this.Game.GameTime, this.TransformModel);
                    scene.Draw(renderContext);
                }
            }
        }

        private MovePositionAction BuildMoveAction(ReferenceSceneObject referenceSceneObject)
        {
            var action = new MovePositionAction(referenceSceneObject.StartPosition, referenceSceneObject.EndPosition);
            action.DurationInMilliseconds = (int)referenceSceneObject.Duration;
            // The position is interpolated linearly from StartPosition to EndPosition over
            // Duration, cast to whole milliseconds.
            return (MovePositionAction)action.WithInterpolateFunction(Vector2D.LinearInterpolation);
        }
    }
}
