using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The game configs of a multi engine slot (one per engine) as a service.</summary>
    public class MultiGameConfigDecoratorComponent : SlotComponent, IMultiGameConfig
    {
        public IReadOnlyList<IGameConfig> GameConfigs => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiGameConfigs;
    }
}
