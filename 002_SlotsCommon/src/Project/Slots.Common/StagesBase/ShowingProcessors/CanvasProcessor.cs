/*
 * Hides a game component while it is shown through this processor and makes it visible again on
 * Release; closing does nothing.
 */
using System;
using System.Threading;
using Monosyne.Components;

namespace Slots.Common.StagesBase.ShowingProcessors
{
    internal class CanvasProcessor : INodeShowingProcessor<GameComponent>
    {
        public void Process(GameComponent component)
        {
            _component = component;
            _component.Hidden = true;
        }
        
        public void CloseProcess(GameComponent component, CancellationToken cancellationToken)
        {
        }
        
        public void Release()
        {
            // The null check covers Release being called before any Process, when no component has
            // been stored yet.
            if(_component != null)
                _component.Hidden = false;
        }

        public event Action OnCloseAnimationFinished = () => {};
        private GameComponent _component;
    }
}
