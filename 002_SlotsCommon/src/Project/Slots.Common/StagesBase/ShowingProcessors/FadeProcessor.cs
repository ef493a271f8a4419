/*
 * Animates a fade widget's Fade value up to a fixed target when it is shown. Closing does nothing,
 * and Release disposes the animator.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Vector;

namespace Slots.Common.StagesBase.ShowingProcessors
{
    internal class FadeProcessor: INodeShowingProcessor<FadeWidgetNode>
    {
        private readonly float _fade;
        private readonly Animator _animator;
        
        public event Action OnCloseAnimationFinished = () => {};

        public FadeProcessor(IFramePulse framePulse, float fade)
        {
            _fade = fade;
            _animator = new Animator(framePulse);
        }
        
        public void Process(FadeWidgetNode sceneObject)
        {
            // The factor runs from 0.3 to 1 over 200 and is scaled by _fade. With _fade at 0.8,
            // Fade starts at 0.24 and ends at 0.8.
            _animator.LinearInterpolation(200, 0.3f, 1, f =>
            {
                sceneObject.Fade = _fade * f;
            });
        }

        public void CloseProcess(FadeWidgetNode sceneObject, CancellationToken cancellationToken)
        {
        }

        public void Release()
        {
            _animator.Dispose();
        }
    }
}
