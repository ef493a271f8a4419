using TelmeRia.Core.Lines;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's line model as a service, read from the machine environment.</summary>
    public class LineModelDecoratorComponent : SlotComponent, ILineModelProvider
    {
        public ILineModel LineModel => MachineEnvironment.LineModel;
    }
}
