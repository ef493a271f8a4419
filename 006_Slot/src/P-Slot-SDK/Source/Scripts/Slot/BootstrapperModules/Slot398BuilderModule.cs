/*
 * Keeps the Slot315 setup and registers Slot398RandomSlotSoundsComponent as
 * RandomSlotSoundsComponent after it, so a single resolve gets the Slot398 variant.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot398.Sounds;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot398BuilderModule : Slot315BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder
                .RegisterType<Slot398RandomSlotSoundsComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
