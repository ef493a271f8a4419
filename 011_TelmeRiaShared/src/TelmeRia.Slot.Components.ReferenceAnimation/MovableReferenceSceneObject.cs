/*
 * Moves a shared scene object in a straight line from a start position to an end position over a
 * set duration, drawing it each frame, and then passes drawing to an optional successor. The first
 * TryDrawSelf creates and begins the move and places the node at the start. Every call steps the
 * move by the frame's elapsed milliseconds, applies its current value, updates the node under the
 * renderer's transform and draws it. Once the move is done, the successor draws instead, or false
 * is returned when there is no successor.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Graphics;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    public class MovableReferenceSceneObject  : IReferenceSceneObject
    {
        private readonly AbstractNode _sceneObject;
        public Vector2D StartPosition { get; }
        private readonly Vector2D _endPosition;
        private readonly int _duration;

        private readonly IReferenceSceneObject _successor;
        private MovePositionAction _moveAction;

        /// <summary>
        /// This is also false for a null scene object, which passes drawing to the successor from
        /// the very first call.
        /// </summary>
        private bool CanHandle => _sceneObject != null && ( _moveAction == null || !_moveAction.IsDone );

        public MovableReferenceSceneObject( AbstractNode sceneObject, Vector2D startPosition, Vector2D endPosition, int duration, IReferenceSceneObject successor = null )
        {
            _sceneObject = sceneObject;
            StartPosition = startPosition;
            _endPosition = endPosition;
            _duration = duration;
            _successor = successor;
        }

        public bool TryDrawSelf( Game game, RenderContext renderContext, IBaseReferenceRenderObject render )
        {
            if ( !CanHandle )
            {
                return _successor != null && _successor.TryDrawSelf( game, renderContext, render );
            }

            if ( _moveAction == null )
            {
                _moveAction = GetMoveAction();
                _moveAction.Begin();
                _sceneObject.TransformModel.Position = StartPosition;
            }

            _moveAction.Step( ( float )game.GameTime.ElapsedTime.TotalMilliseconds );
            _sceneObject.TransformModel.Position = _moveAction.Value;

            _sceneObject.Update( game.GameTime, render.RendererNode.TransformModel, AbstractNode.EmptyModelCollection );
            _sceneObject.Draw( renderContext );
            return true;
        }

        private MovePositionAction GetMoveAction()
        {
            // The move uses linear interpolation and a duration in milliseconds; the cast back is
            // needed because WithInterpolateFunction returns a more general action type.
            var result = new MovePositionAction( StartPosition, _endPosition )
            {
                DurationInMilliseconds = _duration
            };
            return ( MovePositionAction )result.WithInterpolateFunction( Vector2D.LinearInterpolation );
        }
    }
}
