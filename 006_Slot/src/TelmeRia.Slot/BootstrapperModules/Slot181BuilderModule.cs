/*
 * Runs Slot167BuilderModule's registrations, then adds a per-scope slot-181 random sounds
 * component.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot181;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot181BuilderModule : Slot167BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot181RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }
    }
}
