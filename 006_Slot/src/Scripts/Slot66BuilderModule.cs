/*
 * Sets up a slot game on the common state machine base. It registers fixed-vector scaling,
 * game-specific graphics params using the NewMulti footer type, a stacked multiplier animation
 * wrapper and a scatter selector. It also adds the centering layout and a static-lines bet
 * manager, with every registration shared per lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.Stack;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot66;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot66BuilderModule : CommonGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Monosyne.Vector2D(-30,20), new Monosyne.Vector2D(1f, 1.12f))).InstancePerLifetimeScope();
            // TypedParameter supplies FooterType.NewMulti to the params constructor. Any other
            // constructor parameters are resolved from the container.
            builder.RegisterType<Slot66Params>().WithParameter(TypedParameter.From(FooterType.NewMulti)).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // The stacked animation wrapper is closed over the multiplier variant and registered
            // only as its own concrete type.
            builder.RegisterType<SingleStackedAnimComponent<MultiplierStackedAnimComponent>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot66ScatterSelectorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
