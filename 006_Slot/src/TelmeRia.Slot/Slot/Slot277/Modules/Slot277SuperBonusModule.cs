using Autofac;
using TelmeRia.Slot.Slot.Slot277.SuperBonus;

namespace TelmeRia.Slot.Slot.Slot277.Modules
{
    /// <summary>Slot 277's super bonus: its data (the wheel sectors won, the free spins to it) and its popup component.</summary>
    public class Slot277SuperBonusModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot277SuperBonusDataProvider>().As<ISlot277SuperBonusDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277SuperBonusPopupComponent>().InstancePerLifetimeScope();
        }
    }
}
