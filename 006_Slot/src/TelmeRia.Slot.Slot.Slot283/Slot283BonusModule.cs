/*
 * Autofac module that registers Slot277SuperBonusDataProvider with one instance per lifetime
 * scope.
 */
namespace TelmeRia.Slot.Slot.Slot283
{
    using Autofac;
    using TelmeRia.Slot.Slot.Slot277.SuperBonus;
    using Monosyne;

    public class Slot283BonusModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot277SuperBonusDataProvider>().InstancePerLifetimeScope();
        }
    }
}
