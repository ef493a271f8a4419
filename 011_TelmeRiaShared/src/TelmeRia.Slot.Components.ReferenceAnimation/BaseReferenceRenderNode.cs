/*
 * Scene node that draws a list of reference scene objects itself: on each Draw, every added object
 * gets to try drawing through this node. The node serves as its own RendererNode, so the objects
 * update against its transform. Objects are removed by matching their start position.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Graphics;
using Monosyne.Models;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    public class BaseReferenceRenderNode :  AbstractNode, IBaseReferenceRenderObject
    {
        public AbstractNode RendererNode => this;

        public BaseReferenceRenderNode( Game game ) : base( game )
        {
        }
		
        private readonly List<IReferenceSceneObject> _renderedObjects = new List<IReferenceSceneObject>();
        public void Add( IReferenceSceneObject renderedObject )
        {
            _renderedObjects.Add( renderedObject );
        }

        public void Remove( Vector2D start )
        {
            // Start coordinates must match exactly, and only the first match is removed, so two
            // objects that share a start position need two calls.
            var itemToRemove = _renderedObjects.FirstOrDefault( i => i.StartPosition.X == start.X && i.StartPosition.Y == start.Y );
            if ( itemToRemove != null )
            {
                _renderedObjects.Remove( itemToRemove );
            }
        }

        public override void Draw( RenderContext renderContext )
        {
            if ( _renderedObjects.Count == 0 )
            {
                return;
            }

            foreach ( var renderedObject in _renderedObjects )
            {
                // The result of each TryDrawSelf is ignored, so a finished object stays in the
                // list until Remove is called for its position.
                renderedObject.TryDrawSelf( Game, renderContext, this );
            }
        }
    }
}
