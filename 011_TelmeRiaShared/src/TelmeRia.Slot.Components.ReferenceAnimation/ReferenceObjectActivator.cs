/*
 * Starts and stops reference animations on a wrapped scene object. Initialize stores the renderer
 * and wraps the referenced node. Start adds a scene object to the renderer and records it by start
 * position; Stop removes every record and rendered object at a given position. The wrapped node's
 * first child receives the start state event only when the first animation begins and the stop
 * state event only when the last one ends, so overlapping flights share one running animation.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.ReferenceAnticipators;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    internal class ReferenceObjectActivator : IReferenceObjectActivator
    {
        public ControlNode ReferenceModelObject { get; private set; }
        protected readonly AnimationNameConvention _animationConvention;
        protected IBaseReferenceRenderObject _render;
        protected List<AnimationInfo> _animatedItems = new List<AnimationInfo>();

        public ReferenceObjectActivator( AnimationNameConvention animationConvention )
        {
            _animationConvention = animationConvention;
        }

        public virtual void Initialize( AbstractNode referencedObject, IBaseReferenceRenderObject render )
        {
            _render = render;
            ReferenceModelObject = TelmeRia.Shared.Utils.WrapWithReferenceNode( referencedObject );
        }

        public void Start( IReferenceSceneObject referenceSceneObject )
        {
            // Before Initialize there is no wrapped object, so Start does nothing.
            if ( ReferenceModelObject == null )
            {
                return;
            }

            var startPos = referenceSceneObject.StartPosition;
            _render.Add( referenceSceneObject );
            // Every record created here points at ReferenceModelObject, so this condition holds
            // only while no animation is recorded.
            if ( _animatedItems.All( a => a.SceneObject != ReferenceModelObject ) )
            {
                ReferenceModelObject.Children[ 0 ].PostStateMachineEvent( _animationConvention.GetStartStateName() );
            }

            _animatedItems.Add( new AnimationInfo( startPos, ReferenceModelObject ) );
        }

        public void Stop( Vector2D startPosition )
        {
            var itemsToStop = _animatedItems.Where( a => a.StartPosition.X == startPosition.X && a.StartPosition.Y == startPosition.Y ).ToList();
            foreach ( var item in itemsToStop )
            {
                _animatedItems.Remove( item );
                // Each matched record removes one rendered object at the same position, which
                // keeps the renderer's list and the records in step.
                _render.Remove( startPosition );
                if ( _animatedItems.Count == 0 )
                {
                    item.SceneObject.Children[ 0 ].PostStateMachineEvent( _animationConvention.GetStopStateName() );
                }
            }
        }
    }
}
