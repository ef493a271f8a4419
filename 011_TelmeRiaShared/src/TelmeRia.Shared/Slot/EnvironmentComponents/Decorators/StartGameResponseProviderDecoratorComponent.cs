using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The start game response as a service: its spin response is both the current and the previous one.</summary>
    public class StartGameResponseProviderDecoratorComponent : SlotComponent, IStartGameResponseProvider
    {
        public StartGameResponse Response => MachineEnvironment.ResponseWrapper.REStartGameResponse;
        public SpinResponse Current => Response.SpinResponse;
        public SpinResponse Previous => Response.SpinResponse;
    }
}
