/*
 * Reuses the full slot 326 container setup and adds a slot 353 bonus game type provider.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot353.ResponseProviders;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using Slot326BuilderModule = TelmeRia.Slot.BootstrapperModules.Slot326BuilderModule;
using TelmeRia.Shared;


namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot353BuilderModule : Slot326BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // Registered after base.Load so that it takes precedence over any earlier
            // ISlotBonusGameTypeProvider registration.
            builder.RegisterType<Slot353BonusGameTypeProvider>().As<ISlotBonusGameTypeProvider>().InstancePerLifetimeScope();
        }
    }
}
