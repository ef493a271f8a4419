/*
 * Autofac module for Slot411 that reuses the Slot377 module's registrations and layers Slot411
 * types on top. Load runs the base registrations first and the Slot411 ones after, so later
 * registrations for the same service take precedence under Autofac's last-registration-wins
 * default. Fast-spin support is wired here: the shared feature module, the data and configuration
 * providers, the button visibility component and a condition provider given the
 * "IsFastSpinEnabled" name. Cash-icon and worker registrations are overridden so that the Slot411
 * reveal controller and cash-icons worker are used.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Slot.Slot.Slot377.ActionProviders;
using TelmeRia.Slot.Slot.Slot377.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Features;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons;
using TelmeRia.Slot.Slot.Slot377.Module;
using TelmeRia.Slot.Slot.Slot377.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot411.ActionProviders;
using TelmeRia.Slot.Slot.Slot411.Animation;
using TelmeRia.Slot.Slot.Slot411.FastSpin;
using TelmeRia.Slot.Slot.Slot411.Workers;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot411
{
    public class Slot411BuilderModule : Slot377MaasBuilderModule
    {
        /// <summary>
        /// Names under which the two action providers are registered; the class is private, so only
        /// this module uses these strings.
        /// </summary>
        private class ActionProviders
        {
            public const string RegularStopActionProvider = "RegularStopActionProvider";
            public const string StartRegularSpin = "StartRegularSpin";
        }
        /// <summary>
        /// Public so other code can resolve the cash-icons worker by the same name.
        /// </summary>
        public static class Workers
        {
            public const string CashIconsWorker = "CashIconsWorker";
        }
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            RegisterFastSpin(builder);
            
            // Exposed as the Slot377 base type, so consumers asking for that type receive the
            // Slot411 version. The sound model parameter comes from the registration named
            // "RegularSounds" rather than the default IReelSoundModel.
            builder.RegisterType<Slot411StartRegularSpinActionProvider>()
                .As<Slot377StartRegularSpinActionProvider>().Named<Actions.ISlotActionProvider>(ActionProviders.StartRegularSpin)                                    
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

            // No lifetime is set, so Autofac creates a new instance per resolution. The provider
            // is also keyed by SpinType.Regular for keyed lookups.
            builder.RegisterType<Slot411RegularStopActionProvider>()
                .As<Slot377RegularStopActionProvider>().Named<Actions.ISlotActionProvider>(ActionProviders.RegularStopActionProvider)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Keyed<Actions.ISlotActionProvider>(SpinType.Regular);
        }
        private void RegisterFastSpin(ContainerBuilder builder)
        {
            // Brings in the shared fast-spin registrations before the Slot411-specific ones below.
            builder.RegisterModule<FastSpinMaasModule>();
            builder.RegisterType<Slot411FastSpinDataProvider>()
                .As<Shared.Slot.FastSpin.Provider.FastSpinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot411FastSpinConfigurationProvider>()
                .As<IFastSpinConfigurationProvider>().InstancePerLifetimeScope();
            // The holder name is supplied by type, matching the component's string constructor
            // parameter.
            builder.RegisterType<Slot411DefaultFastSpinButtonVisibilityComponent>()
                .As<DefaultFastSpinButtonVisibilityComponent>()
                .WithParameter(TypedParameter.From("fastspin_holder"))
                .InstancePerLifetimeScope();
            // Passes the condition name "IsFastSpinEnabled", the same name
            // Slot411RegularStopActionProvider looks up.
            builder.RegisterType<Shared.Slot.FastSpin.FastSpinConditionProvider>().As<Shared.Slot.FastSpin.ISlotFastSpinConditionProvider>()
                .WithParameter(TypedParameter.From("IsFastSpinEnabled"))
                .InstancePerLifetimeScope();
        }
        /// <summary>
        /// Does not call the base method, so this list is the full set of cash-icon registrations
        /// the override makes. Slot411CashIconsRevealController is registered as itself, which is
        /// how Slot411CashIconsWorker receives it.
        /// </summary>
        protected override void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot377FlyingCashIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot411CashIconsRevealController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot377CashIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377CashIconController>()
                .As<Shared.Slot.Components.CashIcons.ICashIconsController<Shared.Slot.Components.CashIcons.CashIconItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasPayTableProvider>().As<ISlot377MaasPayTableProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377SpinReelStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.Components.StickyIcons.StickyIconController>().As<Shared.Slot.Components.StickyIcons.IStickyIconController>().InstancePerLifetimeScope();            
            builder.RegisterType<Slot377CashIconsProcessor>().InstancePerLifetimeScope();
            // Both values are matched by type, the string and the int, to the controller's
            // constructor parameters.
            builder.RegisterType<Shared.Slot.Components.MovableIcons.ReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("sticky_holder"))
                .WithParameter(TypedParameter.From(-1))
                .As<Shared.Slot.Components.MovableIcons.IIconMovementController>().InstancePerLifetimeScope();
            
        }
        protected override void RegisterWorkers(ContainerBuilder builder)
        {
            // The base workers are kept, and the Slot411 cash-icons worker is added under
            // Workers.CashIconsWorker.
            base.RegisterWorkers(builder);

            builder.RegisterType<Slot411CashIconsWorker>().Named<Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.CashIconsWorker).InstancePerLifetimeScope();
        }

    }
}
