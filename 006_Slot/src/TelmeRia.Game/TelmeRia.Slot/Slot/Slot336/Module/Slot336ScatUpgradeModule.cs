/*
 * Registers the scatter upgrade services with Autofac, one instance per lifetime scope. Two good
 * fortune controllers are registered by name. Two scatter upgrade processors, regular and red, are
 * each wired to their own named sticky icon controller and named good fortune controller.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;

namespace TelmeRia.Slot.Slot.Slot336.Module
{
    
    public class Slot336ScatUpgradeModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The TypedParameter fills a string constructor parameter of the regular controller
            // with good_fortune_animation.
            builder.RegisterType<Slot336GoodFortuneRegularController>().Named<ISlot336GoodFortuneController>("good_fortune_regular").WithParameter(new TypedParameter(typeof(string), "good_fortune_animation")).InstancePerLifetimeScope();
            builder.RegisterType<Slot336GoodFortuneRedController>().Named<ISlot336GoodFortuneController>("good_fortune_red").InstancePerLifetimeScope();

            // Both processors are registered as the same interface. Autofac returns both when an
            // enumerable is resolved, and the last one registered, red, when a single instance is
            // resolved.
            builder.RegisterType<Slot336ScatterUpgradeProcessor>().WithParameter(new TypedParameter(typeof(string), "regular")).WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky")).WithParameter(ResolvedParameter.ForNamed<ISlot336GoodFortuneController>("good_fortune_regular")).As<ISlot336ScatterUpgradeProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatterUpgradeProcessor>().WithParameter(new TypedParameter(typeof(string), "red")).WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky")).WithParameter(ResolvedParameter.ForNamed<ISlot336GoodFortuneController>("good_fortune_red")).As<ISlot336ScatterUpgradeProcessor>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot336ScatterUpgradeController>().As<ISlot336ScatterUpgradeController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatterUpgradeProvider>().As<ISlot336ScatterUpgradeProvider>().InstancePerLifetimeScope();
        }
    }
}
