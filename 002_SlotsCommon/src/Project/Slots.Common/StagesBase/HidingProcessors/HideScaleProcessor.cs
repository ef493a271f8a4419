/*
 * Plays the closing animation of a scene node and raises OnCloseAnimationFinished when it is over.
 * Without the face-lift flag, closing raises the event at once. With it, the node first grows to
 * 1.1 times its current X scale. A second animator then shrinks it to zero while an alpha action
 * fades it from 1 to 0 in parallel. The event fires when the shrink ends.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Vector;

namespace Slots.Common.StagesBase.HidingProcessors
{
    internal class HideScaleProcessor: INodeShowingProcessor<AbstractNode>
    {
        private readonly Animator _animator, _faceliftAnimatorSecondAnimation;
        private readonly IFramePulse _framePulse;
        
        public event Action OnCloseAnimationFinished = () => {};
        private bool _faceLiftAnimation;

        public HideScaleProcessor(IFramePulse framePulse, bool faceLiftAnimation = false)
        {
            _framePulse = framePulse;
            _animator = new Animator(framePulse);
            _faceliftAnimatorSecondAnimation = new Animator(framePulse);
            _faceLiftAnimation = faceLiftAnimation;
        }
        
        public void Process(AbstractNode sceneObject)
        {
        }

        public void CloseProcess(AbstractNode sceneObject, CancellationToken cancellationToken)
        {
            if (_faceLiftAnimation)
            {
                // Scale is uniform and taken from X only. For example, a node at 0.8 grows to 0.88
                // over a duration of 180, then shrinks from 0.88 to 0 over 120.
                var scale = sceneObject.TransformModel.Scale.X;
                _animator.LinearInterpolationWithDone(180, scale, scale * 1.1f, f =>
                {
                    sceneObject.TransformModel.Scale = new Vector2D(f, f);
                },null, () =>
                {
                    OnFirstAnimationFinished(sceneObject, cancellationToken);
                });
            }
            else
            {
                OnCloseAnimationFinished();
            }
        }
        
        private async void OnFirstAnimationFinished(AbstractNode sceneObject, CancellationToken cancellationToken)
        {
            var scale = sceneObject.TransformModel.Scale.X;
            _faceliftAnimatorSecondAnimation.LinearInterpolationWithDone(120, scale, 0, f =>
            {
                sceneObject.TransformModel.Scale = new Vector2D(f, f);
            }, null, () =>
            {
                OnAllAnimationsFinished(sceneObject);
            });
            // The fade runs alongside the shrink and is the only step that receives the
            // cancellation token; the Animator interpolations are not given it.
            var hideAnimation = new AnimateAlphaChannelAction(sceneObject.TransformModel, 1, 0, 90);
            await sceneObject.StartActionAsync(hideAnimation, cancellationToken);
        }

        private void OnAllAnimationsFinished(AbstractNode sceneObject)
        {
            OnCloseAnimationFinished();
        }

        public void Release()
        {
            _animator.Dispose();
            _faceliftAnimatorSecondAnimation.Dispose();
        }
    }
}
