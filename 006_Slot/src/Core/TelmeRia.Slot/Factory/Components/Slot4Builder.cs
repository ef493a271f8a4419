/*
 * Takes the dynamic state-machine builder's component set for slot 4, drops the common wild
 * activator and appends the alternative free-spins background sound component.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot4Builder : DynamicGameStateMachineIocBuilder<Slot4BuilderModule>
    {
        public Slot4Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The calls are chained, so the activator is removed before the sound component is
            // appended.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>();
        }
    }
}
