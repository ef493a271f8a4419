/*
 * Wires the Slot404 machine into the Autofac container on top of the Slot370 module's
 * registrations. Load first runs the base registrations, then registers Slot404 types for the
 * wheel animation, fast spin, regular spin animation and slot stop worker against the base
 * services. The protected overrides swap in Slot404 precog, footer and action providers. Autofac
 * uses the last registration of a service as its default, so registering after base.Load lets
 * these Slot404 types replace the Slot370 ones. Almost every type here is registered per lifetime
 * scope, so a scope shares one instance.
 */
using Autofac;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot370.ActionProviders;
using TelmeRia.Slot.Slot.Slot370.Features.Precog;
using TelmeRia.Slot.Slot.Slot370.Modules;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot404.Animation;
using TelmeRia.Slot.Slot.Slot404.FastSpin;
using TelmeRia.Slot.Slot.Slot404.Footer;
using TelmeRia.Slot.Slot.Slot404.Precog;
using TelmeRia.Slot.Slot.Slot404.Wheel;
using TelmeRia.Slot.Slot.Slot404.Workers;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Actions;
using Monosyne.Ext.Actions;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot404
{
    public class Slot404BuilderModule : Slot370BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Must run before the registrations below. If it ran after them, the base types for
            // the same services would be registered last and win default resolution.
            base.Load(builder);
            builder.RegisterType<Slot404WheelAnimProvider>()
                .As<ISlot370WheelAnimProvider>()
                .InstancePerLifetimeScope();
            RegisterFastSpin(builder);
            builder.RegisterType<Slot404RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            // Registered under the name SLOT_STOP_WORKER, so consumers must resolve it by that
            // name rather than as the default IWorker.
            var regularSpinSlotStopProvider = builder.RegisterType<Slot404SlotStopWorker>()
                .Named<IWorker>("SLOT_STOP_WORKER")
                .InstancePerLifetimeScope();
            
            // The worker's ISlotActionProvider constructor argument is resolved by the Regular
            // spin type key. That is the key RegisterActionProviders gives to
            // Slot404RegularStopActionProvider.
            regularSpinSlotStopProvider.WithParameter(Autofac.Core.ResolvedParameter.ForKeyed<ISlotActionProvider>(Shared.Slot.Config.NRE.SpinType.Regular));
        }

        private void RegisterFastSpin(ContainerBuilder builder)
        {
            builder.RegisterModule<FastSpinMaasModule>();
            builder.RegisterType<Slot404FastSpinDataProvider>()
                .As<FastSpinDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot404FastSpinConfigurationProvider>()
                .As<IFastSpinConfigurationProvider>()
                .InstancePerLifetimeScope();
            // Autofac matches TypedParameter by type, so the component's string constructor
            // parameter receives fastspin_holder.
            builder.RegisterType<Slot404DefaultFastSpinButtonVisibilityComponent>()
                .WithParameter(TypedParameter.From("fastspin_holder"))
                .As<DefaultFastSpinButtonVisibilityComponent>()
                .InstancePerLifetimeScope();
        }

        protected override void RegisterPrecog(ContainerBuilder builder)
        {
            builder.RegisterType<Slot367PrecogConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot404PrecogController>().As<Slot370PrecogController>().InstancePerLifetimeScope();
        }

        protected override void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot404FooterWithGameStateMachineWithText<Slot404Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
        }

        protected override void RegisterActionProviders(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot370RegularWinLineActionProvider>()
                .AsSelf()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope();
            // One registration is exposed under both the RegularStopActionProvider name and the
            // Regular spin type key. Name-based lookups and the keyed parameter of the slot stop
            // worker therefore reach the same registration. Like the win line provider, it gets
            // the sound model named RegularSounds.
            builder.RegisterType<Slot404RegularStopActionProvider>().Named<ISlotActionProvider>(RegularStopActionProvider)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Keyed<ISlotActionProvider>(Shared.Slot.Config.NRE.SpinType.Regular);
        }
    }
}
