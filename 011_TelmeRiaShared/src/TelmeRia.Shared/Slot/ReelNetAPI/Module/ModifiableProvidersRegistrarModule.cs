using Autofac;
using TelmeRia.Shared.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.ReelNetAPI;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Module
{
    /// <summary>
    /// Makes the slot's provider registrar the one that passes the server's spin and start game answers through
    /// the modifiers the slot registers.
    /// </summary>
    public class ModifiableProvidersRegistrarModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<ModifiableProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
        }
    }
}
