/*
 * Base for state appliers that react to the UI states they list, with apply and cancel left to
 * subclasses. OnDispose creates a cancellation source and registers the given action on its token.
 * Dispose cancels that source, which runs the action, and then disposes it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.SimpleMessageManager;

namespace Slots.Common.StatesApplierSystem.StateAppliers
{
    public abstract class BaseStateApplier : IStateApplier
    {
        public abstract string[] InterestedUiStates { get; }
        public abstract Task ApplyStateAsync(string state, EventPayload payload);

        public abstract Task CancelStateAsync(string state, EventPayload payload);
        
        
        private CancellationTokenSource RegisteredCancellationTokenSource { get; set; }
        /// <summary>
        /// DisposeToken reads the source created by OnDispose, so it is meant for use after
        /// OnDispose has run.
        /// </summary>
        protected CancellationToken DisposeToken => RegisteredCancellationTokenSource.Token;
        
        public void OnDispose(Action disposeAction)
        {
            RegisteredCancellationTokenSource = new CancellationTokenSource();
            RegisteredCancellationTokenSource.Token.Register(disposeAction);
        }
        
        
        public virtual void Dispose()
        {
            RegisteredCancellationTokenSource?.Cancel();
            RegisteredCancellationTokenSource?.Dispose();
        }
    }
}
