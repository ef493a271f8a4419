using Autofac;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot152;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot152: Slot119's machine with its own jackpot popup and a free spins popup on each scatter that gives free spins.
    /// </summary>
    public class Slot152BuilderModule : Slot119BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot152JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot152ProgressPopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
        }
    }
}
