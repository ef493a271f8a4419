/*
 * Lets an object register itself with a given states applier service.
 */
namespace Slots.Common.StatesApplierSystem
{
    public interface IStatesApplierRegistration
    {
        void RegisterToStatesApplier(IStatesApplierService statesApplierService);
    }
}
