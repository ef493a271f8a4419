/*
 * Reuses slot 203's registrations under sub-game id 234 and adds one free spins background
 * component per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot234BuilderModule : Slot203BuilderModule
    {
        protected override int SubGameId => 234;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
        }
    }
}
