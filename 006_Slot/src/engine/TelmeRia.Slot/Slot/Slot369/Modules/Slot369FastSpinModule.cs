/*
 * Registers the Slot369 fast-spin feature with Autofac, binding game-specific classes to the
 * shared fast-spin base types and registering the shared controllers and components as themselves.
 * Most registrations are one instance per lifetime scope, so resolves within one scope share them.
 */
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Slot.Slot.Slot369.FastSpin;

namespace TelmeRia.Slot.Slot.Slot369.Modules
{
    public class Slot369FastSpinModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot369FastSpinDataProvider>().As<FastSpinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot369FastSpinConditionMaasRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // The condition is looked up by name when the factory is first resolved, so the
            // provider must already supply "IsFastSpinSegmentAvailable" by then.
            builder.Register(c => new SlotControllerFactory<FastSpinButtonController>(
                c.Resolve<Slots.Common.Controllers.IControllerFactory>(),
                c.Resolve<IConditionProvider>().GetCondition<ICondition>("IsFastSpinSegmentAvailable")))
                .As<ISlotControllerFactory>().InstancePerLifetimeScope();
            // The TypedParameter supplies "highlight" to the constructor's string parameter.
            builder.RegisterType<Slot369FastSpinHighlightController>()
                .WithParameter(new TypedParameter(typeof(string), "highlight"))
                .As<FastSpinHighlightController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FastSpinButtonController>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultFastSpinSpinLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultFastSpinIdlingComponent>().InstancePerLifetimeScope();

            // Each resolve creates a new popup controller, and the container never disposes it, so
            // the caller must.
            builder.RegisterType<FastSpinConfirmationPopupController>().ExternallyOwned();


            builder.RegisterType<FastSpinConfirmationController>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultFastSpinButtonAnimationComponent>().InstancePerLifetimeScope();

            // The constructor's string parameter receives "fastspin_holder".
            builder.RegisterType<Slot369DefaultFastSpinButtonVisibilityComponent>()
                .WithParameter(new TypedParameter(typeof(string), "fastspin_holder"))
                .As<DefaultFastSpinButtonVisibilityComponent>()
                .InstancePerLifetimeScope();

        }
    }
}
