/*
 * Sets up and drives a flying animation that is drawn by reference. Initialize finds the animation
 * object and its holder in the slot scene, switches the object's render states to
 * non-premultiplied alpha blending, creates a reference render node inside the holder, registers
 * it for ticking, and hands the object and the renderer to the activator. StartAnimation queues an
 * object that waits at the start position and then flies to the end; StopAnimation stops the
 * flights started at a given position. Positions arrive in scene terms and are shifted by the
 * holder's position, because the renderer sits inside the holder.
 */
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    internal class ReferenceFliyngAnimationComponent : SlotComponent
    {
        private const string FlyingAnimationObjectId = "exp_fly";
        private const string FlyingAnimationContainerId = "exp_fly_holder";

        private readonly IReferenceObjectActivator _activator;

        private Vector2D _offset;
        public ReferenceFliyngAnimationComponent( IReferenceObjectActivator activator )
        {
            _activator = activator;
        }

        public override void Initialize()
        {
            base.Initialize();

            AbstractNode slotScene = MachineEnvironment.SlotScene;
            var animObject = slotScene.FindById<ContainerNode>( FlyingAnimationObjectId );
            SetBlendState( animObject );

            var render = BaseReferenceRenderFactory.CreateBaseReferenceRenderObject( MachineEnvironment.Game );
            
            var featureContainer = slotScene.FindById<ContainerNode>( FlyingAnimationContainerId );
            // The offset is read before the render node is added; subclasses can override
            // GetOffset to change how positions are mapped.
            _offset = GetOffset( featureContainer );

            featureContainer.AddChild( render.RendererNode );
            
            MachineEnvironment.Tickable.AddChild( render.RendererNode );
            _activator.Initialize( animObject, render );
        }

        private void SetBlendState( ContainerNode animObject )
        {
            // First throws InvalidOperationException if the animation object contains no
            // RenderStatesNode.
            var states = animObject.FindByType<RenderStatesNode>().First();
            states.RenderStatesComponent.BlendState = MachineEnvironment.Game.RenderSupport.BlendStatesManager.NonPremultAlphaBlend;
        }

        protected virtual Vector2D GetOffset( AbstractNode featureContainer )
        {
            return featureContainer.TransformModel.Position;
        }

        public virtual void StartAnimation( Vector2D startPosition, Vector2D endPosition, int duration, int waitDuration )
        {
            // Example: with the holder at (100,50), a start of (300,200) becomes a local start of
            // (200,150).
            var sceneObject = new MovableReferenceSceneObject( _activator.ReferenceModelObject, startPosition - _offset, endPosition - _offset,  duration );
            // The delayed object heads the chain: it waits for waitDuration at the start, then the
            // movable object flies; both draw the same reference model.
            var waitSceneObject = new DelayedReferenceSceneObject( _activator.ReferenceModelObject, startPosition - _offset, waitDuration, sceneObject );

            _activator.Start( waitSceneObject );
        }

        public virtual void StopAnimation( Vector2D startPos )
        {
            // Pass the same scene start position that was given to StartAnimation, because the
            // activator matches the shifted position exactly.
            _activator.Stop( startPos - _offset );
        }
    }
}
