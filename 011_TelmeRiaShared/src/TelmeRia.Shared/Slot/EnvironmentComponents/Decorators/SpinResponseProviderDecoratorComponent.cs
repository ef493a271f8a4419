using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The current and previous spin responses of the game state machine as a service.</summary>
    public class SpinResponseProviderDecoratorComponent : SlotComponent, IResponseProvider<SpinResponse>
    {
        public SpinResponse Current => CurrentResponse;
        public SpinResponse Previous => PreviousResponse;
    }
}
