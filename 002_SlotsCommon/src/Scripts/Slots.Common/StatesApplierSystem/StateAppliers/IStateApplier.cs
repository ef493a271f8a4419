/*
 * A state applier lists the UI states it handles and applies or cancels one asynchronously with an
 * event payload. It also accepts a callback through OnDispose.
 */
namespace Slots.Common.StatesApplierSystem.StateAppliers
{
    using System;
    using System.Threading.Tasks;

    using Slots.Common.SimpleMessageManager;

    public interface IStateApplier : IDisposable
    {
        string[] InterestedUiStates { get; }

        Task ApplyStateAsync(string state, EventPayload payload);

        Task CancelStateAsync(string state, EventPayload payload);

        void OnDispose(Action disposeAction);
    }
}
