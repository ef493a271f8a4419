/*
 * Reuses the Slot343 setup for machine 372 and changes only two things: the machine id, and the
 * slot-specific modules, which become the Slot372 jackpot module and a Slot372 bonus game type
 * provider.
 */
using Autofac;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.Slot.Slot372.Modules;
using TelmeRia.Slot.Slot.Slot372.ResponseProvider;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot372BuilderModule : Slot343BuilderModule
    {
        protected override int MachineId => 372;

        protected override void RegisterSlotSpecificModules(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot372JackpotModule>();

            builder
                .RegisterType<Slot372BonusGameTypeProvider>()
                .As<ISlotBonusGameTypeProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
