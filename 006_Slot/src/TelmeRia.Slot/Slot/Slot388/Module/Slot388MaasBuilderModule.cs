/*
 * Reuses every Slot361 registration, then sets the Slot354 spin logic listener as the listener and
 * registers the social jackpot module under the name "Slot388MegaJackpot".
 */
using Autofac;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot354.Listener;
using TelmeRia.Slot.Slot.Slot361.Module;
using TelmeRia.Slot.Slot.Slot361.Jackpot;

namespace TelmeRia.Slot.Slot.Slot388
{
    public class Slot388MaasBuilderModule : Slot361MaasBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Registered after base.Load, so under Autofac's last-registration-wins rule this
            // becomes the default listener, with one instance per lifetime scope.
            builder.RegisterType<Slot354SpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
        }

        protected override void RegisterSocialJackpotModule(ContainerBuilder builder)
        {
            builder.RegisterModule(new Slot361JackpotsModule("Slot388MegaJackpot"));
        }
    }
}
