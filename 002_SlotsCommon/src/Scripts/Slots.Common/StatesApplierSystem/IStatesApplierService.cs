/*
 * Collects IStateApplier instances through RegisterStateApplier and is disposable as a whole.
 */
namespace Slots.Common.StatesApplierSystem
{
    using Slots.Common.StatesApplierSystem.StateAppliers;

    public interface IStatesApplierService : System.IDisposable
    {
        void RegisterStateApplier(IStateApplier stateApplier);
    }
}
