using ReelsEngine;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The icon enumerators of a multi engine slot (one per engine) as a service.</summary>
    public class MultiEngineIconEnumeratorsDecoratorComponent : SlotComponent, IMultiEngineIconEnumerators
    {
        public IReadOnlyList<IIconEnumerator> IconEnumerators => ((MultiEngineMachineEnvironment)MachineEnvironment).MultIconEnumerators;
    }
}
