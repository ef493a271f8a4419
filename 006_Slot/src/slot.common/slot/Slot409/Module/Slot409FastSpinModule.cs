/*
 * Wires the Slot409 fast-spin feature by combining its own data provider, condition registrar and
 * button visibility component with shared default components and with types taken from Slot369 and
 * Slot390. Nearly every type lives once per lifetime scope. The button controller is reached
 * through a slot controller factory that is tied to a named condition.
 */
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Slot.Slot.Slot369.FastSpin;
using TelmeRia.Slot.Slot.Slot390.FastSpin;
using TelmeRia.Slot.Slot.Slot409.FastSpin;
using Slots.Common.Controllers;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409FastSpinModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered as the base FastSpinDataProvider class, so anything that asks for that
            // class receives the Slot409 subclass.
            builder
                .RegisterType<Slot409FastSpinDataProvider>()
                .As<FastSpinDataProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot409FastSpinConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            // The condition is fetched by name when this factory is built in a scope, not each
            // time a controller is created. "IsFastSpinSegmentAvailable" must match a name the
            // condition provider knows.
            builder
                .Register(
                    c => new SlotControllerFactory<FastSpinButtonController>(
                        c.Resolve<IControllerFactory>(),
                        c.Resolve<IConditionProvider>().GetCondition<ICondition>("IsFastSpinSegmentAvailable")))
                .As<ISlotControllerFactory>()
                .InstancePerLifetimeScope();

            // The TypedParameter supplies "highlight" for the constructor's string parameter, and
            // the container fills the remaining arguments.
            builder
                .RegisterType<Slot369FastSpinHighlightController>()
                .WithParameter(new TypedParameter(typeof(string), "highlight"))
                .As<FastSpinHighlightController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<FastSpinButtonController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<DefaultFastSpinSpinLogicComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<DefaultFastSpinIdlingComponent>()
                .InstancePerLifetimeScope();

            // With no lifetime setting a new instance is made on each resolve, and ExternallyOwned
            // stops the container from disposing it. Whoever resolves it owns its disposal.
            builder
                .RegisterType<FastSpinConfirmationPopupController>()
                .ExternallyOwned();

            builder
                .RegisterType<FastSpinConfirmationController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<DefaultFastSpinButtonAnimationComponent>()
                .InstancePerLifetimeScope();

            // "fastspin_holder" fills the string parameter the same way, and the Slot409 subclass
            // is supplied wherever the default visibility component is requested.
            builder
                .RegisterType<Slot409FastSpinButtonVisibilityComponent>()
                .WithParameter(new TypedParameter(typeof(string), "fastspin_holder"))
                .As<DefaultFastSpinButtonVisibilityComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390FastSpinConfigurationProvider>()
                .As<IFastSpinConfigurationProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
