/*
 * Overrides two registration hooks of the Slot356 builder module, adding this slot's jackpot
 * module and a respins configuration keyed by the name Slot381MegaJackpot.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot356.Modules;

namespace TelmeRia.Slot.Slot.Slot381
{
    public class Slot381BuilderModule : Slot356BuilderModule
    {
        protected override void RegisterJackpotModule(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot381JackpotModule>();
        }

        protected override void RegisterRespinsModule(ContainerBuilder builder)
        {
            builder.RegisterModule(new Slot356ReSpinsConfigurationModule("Slot381MegaJackpot"));
        }
    }
}
