/*
 * Wires slot 399 into Autofac on top of the slot 361 registrations. It adds the fast-spin module
 * and the slot 399 fast-spin data and configuration providers. It then re-registers the regular
 * start and stop action providers and the footer with their slot 399 versions. Because Autofac
 * uses the last registration of a service by default, `base.Load` must run before these, so the
 * slot 399 types replace the slot 361 ones.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot361.Module;
using TelmeRia.Slot.Slot.Slot399.ActionProviders;
using TelmeRia.Slot.Slot.Slot399.FastSpin;
using Slots.Common.FastSpin.Configuration;
using Slot361RegularSlotStartActionProvider = TelmeRia.Slot.Slot.Slot361.ActionProviders.Slot361RegularSlotStartActionProvider;

namespace TelmeRia.Slot.Slot.Slot399
{
    public class Slot399MaasBuilderModule : Slot361MaasBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The base runs first so the registrations below win over it.
            base.Load(builder);
            RegisterFastSpin(builder);
            // The start provider is exposed both as the slot 361 start type and under its name.
            // Its `IReelSoundModel` parameter comes from the "RegularSounds" registration, and one
            // instance is shared within a lifetime scope.
            builder.RegisterType<Slot399RegularSlotStartActionProvider>()
                    .As<Slot361RegularSlotStartActionProvider>()
                    .Named<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider)
                    .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                    .InstancePerLifetimeScope();

            // The stop provider is exposed as the slot 361 stop type, by name, and by the
            // `SpinType.Regular` key. No sharing is set, so Autofac makes a new instance per
            // resolve.
            builder.RegisterType<Slot399RegularSlotStopActionProvider>()
                    .As<Slot361.Slot361RegularSlotStopActionProvider>()
                    .Named<ISlotActionProvider>(ActionProviders.RegularSlotStopActionProvider)
                    .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                    .Keyed<ISlotActionProvider>(SpinType.Regular);

            // The stop provider's fast-spin dependency resolves to this class, one per lifetime
            // scope.
            builder.RegisterType<Slot399FastSpinConditionProvider>()
                .As<ISlotFastSpinConditionProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterFastSpin(ContainerBuilder builder)
        {
            // The shared fast-spin module is registered before the slot 399 providers, so these
            // two registrations replace any made there for the same services.
            builder.RegisterModule<FastSpinMaasModule>();
            builder.RegisterType<Slot399FastSpinDataProvider>()
                .As<FastSpinDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot399FastSpinConfigurationProvider>()
                .As<IFastSpinConfigurationProvider>()
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// This replaces the base footer registration. It uses the generic footer component with
        /// `Slot399Footer` as the concrete footer, and the slot 361 footer event sender.
        /// </summary>
        protected override void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot399.Footer.Slot399FooterWithGameStateMachine<Footer.Slot399Footer>>()
                .As<TelmeRia.Slot.Footer.FooterComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot361.Footer.Slot361FooterEventSenderComponent>().As<Shared.Slot.SlotEventSenders.FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Registration names local to this module. They are separate from the other
        /// `ActionProviders` classes and must match the names the consumers resolve by.
        /// </summary>
        private class ActionProviders
        {
            public const string RegularSlotStartActionProvider = "RegularSlotStartActionProvider";
            public const string RegularSlotStopActionProvider = "RegularSlotStopActionProvider";
        }
    }
}
