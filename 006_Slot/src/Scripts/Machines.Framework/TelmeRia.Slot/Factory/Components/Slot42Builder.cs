/*
 * Takes the dynamic state-machine builder's set for slot 42, removes the common wild activator and
 * appends the alternative free-spins background sound component.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot42Builder : DynamicGameStateMachineIocBuilder<Slot42BuilderModule>
    {
        public Slot42Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Chained, so the removal happens before the sound component is appended to the base
            // set.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>();
        }
    }
}
