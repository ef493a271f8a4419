/*
 * Plays the opening animation of a scene node by growing its uniform scale from 0.3 to the scale
 * it had when Process was called. Without the face-lift flag this is one interpolation over 200.
 * With it, three chained phases, each on its own animator, overshoot, undershoot and then settle.
 * Closing does nothing, and Release disposes all three animators.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Vector;

namespace Slots.Common.StagesBase.ShowingProcessors
{
    internal class ScaleProcessor: INodeShowingProcessor<AbstractNode>
    {
        private readonly Animator _animator, _faceliftAnimatorSecondAnimation, _faceliftAnimatorLastAnimation;
        
        public event Action OnCloseAnimationFinished = () => {};
        
        private bool _faceLiftAnimation;

        public ScaleProcessor(IFramePulse framePulse, bool faceLiftAnimation = false)
        {
            _animator = new Animator(framePulse);
            _faceliftAnimatorSecondAnimation = new Animator(framePulse);
            _faceliftAnimatorLastAnimation = new Animator(framePulse);
            _faceLiftAnimation = faceLiftAnimation;
        }

        public void Process(AbstractNode sceneObject)
        {
            // The node's current X scale becomes the target, so the node must already hold its
            // final scale when Process is called. Y is overwritten with the same value.
            var endScale = sceneObject.TransformModel.Scale.X;
            
            if (_faceLiftAnimation)
            {
                // Face-lift phases with endScale 1.0: 0.3 to 1.05 over 250, then 1.05 to 0.95 over
                // 100, then 0.95 to 1.0 over 100.
                _animator.LinearInterpolationWithDone(250, 0.3f, endScale * 1.05f, f =>
                {
                    sceneObject.TransformModel.Scale = new Vector2D(f, f);
                },null, () =>
                {
                    OnFirstAnimationFinished(sceneObject, endScale);
                });
            }
            else
            {
                _animator.LinearInterpolation(200, 0.3f, endScale, f =>
                {
                    sceneObject.TransformModel.Scale = new Vector2D(f, f);
                });
            }
        }

        private void OnFirstAnimationFinished(AbstractNode sceneObject, float endScale)
        {
            // Each phase starts from the scale the node actually holds when the previous one
            // finishes, not from a fixed value.
            var lastScale = sceneObject.TransformModel.Scale.X;
            _faceliftAnimatorSecondAnimation.LinearInterpolationWithDone(100, lastScale, endScale * 0.95f, f =>
            {
                sceneObject.TransformModel.Scale = new Vector2D(f, f);
            },null, () =>
            {
                OnSecondAnimationFinished(sceneObject, endScale);
            });
        }

        private void OnSecondAnimationFinished(AbstractNode sceneObject, float endScale)
        {
            var lastScale = sceneObject.TransformModel.Scale.X;
            _faceliftAnimatorLastAnimation.LinearInterpolation(100, lastScale, endScale, f =>
            {
                sceneObject.TransformModel.Scale = new Vector2D(f, f);
            });
        }

        public void CloseProcess(AbstractNode sceneObject, CancellationToken cancellationToken)
        {
        }

        public void Release()
        {
            _animator.Dispose();
            _faceliftAnimatorSecondAnimation.Dispose();
            _faceliftAnimatorLastAnimation.Dispose();
        }
    }
}
