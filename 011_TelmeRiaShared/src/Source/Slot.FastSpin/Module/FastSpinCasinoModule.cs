/*
 * Registers the fast-spin services with Autofac for the casino setup: a data provider, a condition
 * registrar, a slot controller factory gated on a named condition, the button controller with its
 * components, and the confirmation flow. All but the popup controller get one instance per
 * lifetime scope, so everything resolved in one scope shares the same provider state.
 */
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Slot.FastSpin.Module
{
    public class FastSpinCasinoModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<FastSpinDataProvider>().InstancePerLifetimeScope();
            // The casino registrar is exposed as IConditionRegistrar. Apart from the class name,
            // this is the only line that differs from FastSpinMaasModule.
            builder.RegisterType<FastSpinConditionCasinoRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // A lambda is used so the "IsFastSpinSegmentAvailable" condition is fetched from
            // IConditionProvider when the factory is resolved, not when the module loads.
            builder.Register(c =>
                new SlotControllerFactory<FastSpinButtonController>(c.Resolve<IControllerFactory>(), c.Resolve<IConditionProvider>().GetCondition<ICondition>("IsFastSpinSegmentAvailable"))
            ).As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<FastSpinButtonController>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultFastSpinSpinLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultFastSpinButtonAnimationComponent>().InstancePerLifetimeScope();
            // TypedParameter.From supplies "highlight" to any string constructor parameter, here
            // highlightNodeName.
            builder.RegisterType<FastSpinHighlightController>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("highlight"));
            builder.RegisterType<DefaultFastSpinIdlingComponent>().InstancePerLifetimeScope();
            // ExternallyOwned with no scope setting gives a new instance on each resolve, and
            // Autofac never disposes it.
            builder.RegisterType<FastSpinConfirmationPopupController>().ExternallyOwned();
            builder.RegisterType<FastSpinConfirmationController>().InstancePerLifetimeScope();
            // The same typed-parameter mechanism passes "fastspin_holder" as this component's
            // string argument.
            builder.RegisterType<DefaultFastSpinButtonVisibilityComponent>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("fastspin_holder"));
        }
    }
}
