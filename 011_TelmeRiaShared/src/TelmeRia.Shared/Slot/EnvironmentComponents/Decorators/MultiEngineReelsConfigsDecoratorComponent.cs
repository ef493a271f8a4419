using ReelsEngine;
using System.Collections.ObjectModel;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The reels configs of a multi engine slot (one per engine) as a service.</summary>
    public class MultiEngineReelsConfigsDecoratorComponent : SlotComponent, IMultiReelsConfigs
    {
        public ReadOnlyCollection<IReelsConfig> ReelsConfigs => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiReelsConfigs;
    }
}
