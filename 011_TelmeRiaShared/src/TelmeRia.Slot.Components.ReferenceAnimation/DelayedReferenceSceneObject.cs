/*
 * Draws a shared scene object at a fixed start position for a set delay, then hands drawing over
 * to a successor. Each TryDrawSelf advances a delay timer by the frame's elapsed milliseconds;
 * while the delay runs, the node is placed, updated under the renderer's transform and drawn. Once
 * the delay is done, every later call goes to the successor, or returns false when there is none.
 */
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Graphics;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    public class DelayedReferenceSceneObject : IReferenceSceneObject
    {
        private readonly AbstractNode _sceneObject;
        public Vector2D StartPosition { get; }

        private readonly int _duration;

        private DelayAction _waitAction;
        private readonly IReferenceSceneObject _successor;

        /// <summary>
        /// A null scene object passes drawing straight to the successor.
        /// </summary>
        private bool CanHandle => _sceneObject != null && ( _waitAction == null || !_waitAction.IsDone );

        public DelayedReferenceSceneObject( AbstractNode sceneObject, Vector2D startPosition, int duration, IReferenceSceneObject successor = null )
        {
            _sceneObject = sceneObject;
            StartPosition = startPosition;
            _duration = duration;
            _successor = successor;
        }

        public bool TryDrawSelf( Game game, RenderContext renderContext, IBaseReferenceRenderObject render )
        {
            if ( !CanHandle )
            {
                return _successor != null && _successor.TryDrawSelf( game, renderContext, render );
            }

            // The timer starts lazily on the first draw, so the delay counts from when drawing
            // begins, not from construction.
            if ( _waitAction == null )
            {
                _waitAction = new DelayAction( _duration );
                _waitAction.Begin();
            }

            _waitAction.Step( ( float )game.GameTime.ElapsedTime.TotalMilliseconds );
            _sceneObject.TransformModel.Position = StartPosition;

            _sceneObject.Update( game.GameTime, render.RendererNode.TransformModel, AbstractNode.EmptyModelCollection );
            _sceneObject.Draw( renderContext );
            return true;
        }
    }
}
