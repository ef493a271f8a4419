using ReelsEngine;
using System.Collections.ObjectModel;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The icon models of a multi engine slot (one per engine) as a service.</summary>
    public class MultiEngineIconModelDecoratorComponent : SlotComponent, IMultiIconModel
    {
        public ReadOnlyCollection<IIconModel> IconModels => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiIconModels;
    }
}
