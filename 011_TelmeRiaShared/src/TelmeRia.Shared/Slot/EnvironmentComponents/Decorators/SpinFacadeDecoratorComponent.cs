using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's spin facade (and the response wrapper it keeps the last spin in) as a service, read from the machine environment.</summary>
    public class SpinFacadeDecoratorComponent : SlotComponent, ISpinFacadeProvider
    {
        public ISpinFacade SpinFacade => MachineEnvironment.SpinFacade;

        public global::TelmeRia.Slot.ResponseWrapper ResponseWrapper => MachineEnvironment.ResponseWrapper;
    }
}
