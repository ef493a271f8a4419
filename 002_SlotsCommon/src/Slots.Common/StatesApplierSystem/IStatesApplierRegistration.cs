/*
 * Declares a contract, typed by a kind of state applier, for objects that attach themselves to a
 * states applier service.
 */
using Slots.Common.StatesApplierSystem.StateAppliers;

namespace Slots.Common.StatesApplierSystem
{
    public interface IStatesApplierRegistration<T> where T : IStateApplier
    {
        void RegisterToStatesApplier(IStatesApplierService statesApplierService);
    }
}
