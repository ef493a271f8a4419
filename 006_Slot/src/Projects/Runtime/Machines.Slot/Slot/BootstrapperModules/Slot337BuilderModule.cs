/*
 * Autofac module for machine 337 that keeps every Slot256BuilderModule registration and adds the
 * free-spin popup retrigger module and a per-scope feature-bet component.
 */
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Slot.Slot.Slot337;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot337BuilderModule : Slot256BuilderModule
    {
        protected override int MachineId => 337;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();

            builder.RegisterType<Slot337FeatureBetComponent>().InstancePerLifetimeScope();
        }
    }
}
