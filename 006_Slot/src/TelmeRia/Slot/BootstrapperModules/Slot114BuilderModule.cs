/*
 * Sets up the Autofac services for slot 114 on top of the dynamic state-machine module. base.Load
 * runs first, then each registration here adds a service or replaces one. By Autofac's default,
 * the last registration of a service is the one that gets resolved. Each type or lambda
 * registration here is InstancePerLifetimeScope, so all consumers within one scope share a single
 * instance. Components that need fixed string, index or vector arguments are built by lambdas, and
 * the rest are built by reflection from their constructors.
 */
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot94;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot114BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            builder.RegisterModule<BigIconModule>();
            // The decorator wraps every IBigIconCalculator the container resolves, so consumers
            // only ever receive the wrapped calculator. The decorator type receives the inner
            // calculator through a constructor parameter of that interface.
            builder.RegisterDecorator<Slot.Slot42.BigIcon.Slot42BigIconCalculatorWithoutScatterDecorator, Components.BigIcon.Calculator.IBigIconCalculator>();
            
            builder.RegisterType<DefaultGraphicsSlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // Any earlier DefaultIconModelComponent registration, including one made in base.Load,
            // is shadowed by this one because it is registered later.
            builder.RegisterType<Shared.Slot.SlotCommon.SymbolIconModelComponent>()
                .As<EnvironmentComponents.DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReferenceAnticipatorsActivatorComponent>()
                .As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<GameConfigIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            // The int constructor argument is fixed at 0 here. Slot116 registers the same
            // component with 1, so this value is chosen per slot.
            builder.RegisterType<Slot94AnticipatorIconActivatorComponent>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(0));

            // A lambda is used because the sound name list is a literal. Only the state listener
            // comes from the container.
            builder.Register(c =>
                    new AlternativeFreeSpinsBgSoundComponent(
                        c.Resolve<SlotStateListenerComponent>(),
                        new[]
                        {
                            "reels_spin_0"
                        }))
                .InstancePerLifetimeScope();

            builder.Register(c => new StartSlotPopupComponent("default")).InstancePerLifetimeScope();

            // A fresh list holding the single value 0 is passed to each instance the scope
            // creates.
            builder.Register(c =>
                    new Shared.Slot.Components.DrawOrder.UpperOrderedIconsDrawOrderComponent(new List<int>()
                    {
                        0
                    }))
                .InstancePerLifetimeScope();
            
            builder.Register(c =>
                    new Components.InnerTickableJackpot.InnerTickableJackpotPanelComponent(new[]
                    {
                        "digit_mini",
                        "digit_minor",
                        "digit_major",
                        "digit_mega"
                    }))
                .InstancePerLifetimeScope();
            
            // Both vectors are per-slot literals. Slot118 passes (-30, 20) and (1.0, 1.12) to the
            // same constructor.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30f, 5f), new Vector2D(1.09f, 1.09f)))
                .InstancePerLifetimeScope();

            // This one registration serves both the base manager type and the concrete type, so
            // within a scope both keys resolve to the same instance.
            builder.RegisterType<Shared.Managers.StaticLinesBetManager>()
                .As<Shared.Managers.GameFeatureManager>()
                .AsSelf()
                .InstancePerLifetimeScope();
        }
    }
}
