/*
 * Registers the fast spin feature for Slot383: its data provider, a condition registrar, a
 * controller factory gated by the "IsFastSpinSegmentAvailable" condition, and the button,
 * highlight, logic, idling, animation, visibility and confirmation parts. Slot383 and Slot369
 * subclasses are registered under shared fast spin base types, so code that asks for the default
 * type receives the slot-specific one.
 */
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Slot.Slot.Slot369.FastSpin;
using TelmeRia.Slot.Slot.Slot383.FastSpin;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot383.Module
{
    public class Slot383FastSpinModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot383FastSpinDataProvider>()
                .As<FastSpinDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot383FastSpinConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            // Built with a delegate because the condition must be fetched by name from
            // IConditionProvider at resolve time. The factory then creates
            // FastSpinButtonController only under that condition.
            builder.Register(c => new SlotControllerFactory<FastSpinButtonController>(
                    c.Resolve<IControllerFactory>(),
                    c.Resolve<IConditionProvider>().GetCondition<ICondition>("IsFastSpinSegmentAvailable")))
                .As<ISlotControllerFactory>()
                .InstancePerLifetimeScope();

            // TypedParameter supplies "highlight" to the constructor's string parameter. The
            // service is the base FastSpinHighlightController, so consumers get the Slot369
            // subclass.
            builder.RegisterType<Slot369FastSpinHighlightController>()
                .WithParameter(TypedParameter.From("highlight"))
                .As<FastSpinHighlightController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<FastSpinButtonController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultFastSpinSpinLogicComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultFastSpinIdlingComponent>()
                .InstancePerLifetimeScope();

            // With no lifetime set, each resolve creates a new popup controller, and
            // ExternallyOwned keeps the container from disposing it, so whoever resolves it owns
            // its cleanup.
            builder.RegisterType<FastSpinConfirmationPopupController>()
                .ExternallyOwned();

            builder.RegisterType<FastSpinConfirmationController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<DefaultFastSpinButtonAnimationComponent>()
                .InstancePerLifetimeScope();

            // "fastspin_holder" fills the string constructor parameter in the same way, and the
            // Slot383 visibility component stands in for the default one.
            builder.RegisterType<Slot383FastSpinButtonVisibilityComponent>()
                .WithParameter(TypedParameter.From("fastspin_holder"))
                .As<DefaultFastSpinButtonVisibilityComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
