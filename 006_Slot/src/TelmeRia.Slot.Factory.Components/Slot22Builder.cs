/*
 * Builds Slot22 on the dynamic state-machine builder. After the base registration it drops the
 * anticipators activator and adds an alternative free-spins background sound.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot22Builder : DynamicGameStateMachineIocBuilder<Slot22BuilderModule>
    {
        public Slot22Builder(SlotBootstrapper componentCollection) : base(componentCollection)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Removal and addition are chained on the same bootstrapper and apply to the list the
            // base call has just produced.
            Bootstrapper.RemoveComponent<AnticipatorsActivatorComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>();
        }
    }
}
