using Monosyne.Scene.V3;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's scenes (slot, game and sound scene) as a service, read from the machine environment.</summary>
    public class SlotSceneProviderDecoratorComponent : SlotComponent, ISlotSceneProvider
    {
        public ContainerNode SlotScene => MachineEnvironment.SlotScene;
        public ContainerNode GameScene => MachineEnvironment.GameScene;
        public ContainerNode SoundScene => MachineEnvironment.SoundsScene;
    }
}
