using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The reel mappings of a multi engine slot (the part of the view reels each engine shows) as a service.</summary>
    public class MultiEngineReelMappingDecoratorComponent : SlotComponent, IMultiEngineReelMapping
    {
        public IReadOnlyList<MultiEngineReelMapping> ReelMappings => ((MultiEngineMachineEnvironment)MachineEnvironment).ReelMappings;
    }
}
