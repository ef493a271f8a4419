/*
 * Builds the Autofac registrations for one slot game. The base module loads first, and then this
 * module layers its own entries on top. It adds the big-icon module and wraps that module's
 * calculator in two decorators. It then swaps in slot-specific graphics params, footer, icon model
 * and layout components. Each of these is created once per lifetime scope and shared within it.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot42.BigIcon;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot42BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // This runs before everything else, so each later registration of the same service
            // becomes the default: Autofac resolves the last one registered.
            base.Load(builder);
            builder.RegisterModule<Components.BigIcon.Module.BigIconModule>();
            // Decorators are applied in registration order. This one wraps the calculator from the
            // big-icon module, and the next line's decorator wraps this one, so outside callers
            // reach the without-scatter decorator first.
            builder.RegisterDecorator<Slot42BigIconCalculatorUpdateWildDecorator, Components.BigIcon.Calculator.IBigIconCalculator>();
            builder.RegisterDecorator<Slot42BigIconCalculatorWithoutScatterDecorator, Components.BigIcon.Calculator.IBigIconCalculator>();
            // This is built by a lambda so that two fixed vectors can be passed alongside the
            // DeviceScreen resolved from the scope.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Monosyne.Vector2D(-25, 18f), new Monosyne.Vector2D(1.1f, 1.15f)))
                .InstancePerLifetimeScope();
            // The object initializer changes only LineCount, to 4. Every other params value keeps
            // its DefaultGraphicsSlotParams default.
            builder.Register(c => new DefaultGraphicsSlotParams {LineCount = 4}).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot4.Slot4FooterComponent>().As<Footer.FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.SlotCommon.SymbolIconModelComponent>().As<EnvironmentComponents.DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AlternativeFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Shared.Managers.BetManager>().AsSelf().As<Shared.Managers.GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
