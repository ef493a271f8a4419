/*
 * No-op processor used where no animation is wanted. CloseProcess still raises
 * OnCloseAnimationFinished at once, so code waiting for the close event can continue.
 */
using System;
using System.Threading;
using Monosyne.Components;

namespace Slots.Common.StagesBase.ShowingProcessors
{
    internal class FakeProcessor<T> : INodeShowingProcessor<T> where T: GameComponent
    {
        public void Process(T sceneObject)
        {
        }

        public void CloseProcess(T sceneObject, CancellationToken cancellationToken)
        {
            OnCloseAnimationFinished();
        }

        public void Release()
        {
        }

        public event Action OnCloseAnimationFinished = () => {};
    }
}
