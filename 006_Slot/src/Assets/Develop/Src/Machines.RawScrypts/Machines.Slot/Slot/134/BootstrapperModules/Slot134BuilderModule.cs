/*
 * Wires the game-type 134 machine into an Autofac container on top of the registrations made by
 * the shared dynamic state-machine base module. One custom config object is loaded once per
 * lifetime scope and exposed under three service types. Concrete game-134 classes are bound to the
 * shared abstractions the slot framework resolves, such as footer, jackpot helper, icon finders,
 * spin and scatter animations, and reel engine. Components that take literal arguments are built
 * by lambdas at resolve time. Every registration is per lifetime scope, so components resolving
 * the same service within one game scope share a single instance.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot134;
using TelmeRia.Slot.Slot.Slot134.Jackpot;
using TelmeRia.Slot.Slot.Slot134.Scatter;
using TelmeRia.Slot.Slot.Slot134.StickyWild;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.BootstrapperModules {
    /// <summary>
    /// Autofac module for game type 134; Load runs when the module is registered on a
    /// ContainerBuilder.
    /// </summary>
    public class Slot134BuilderModule : DynamicGameStateMachineBuilderModule {
        /// <summary>
        /// Passed to LoadCustomConfig so the config manager loads the settings belonging to game
        /// type 134.
        /// </summary>
        const int GameSubTypeId = 134;

        protected override void Load(ContainerBuilder builder) {
            // Base registrations go in first, so any service re-registered below takes precedence
            // for single resolution, because Autofac returns the last registration by default.
            base.Load(builder);
            // The lambda runs on first resolve in a scope; since all three As calls share one
            // registration, JackpotConfig, IWheelOfFortuneConfig and Slot134Config resolve to the
            // same loaded object in that scope.
            builder.Register(
                    c => c.Resolve<ISlotConfigManager>()
                            .LoadCustomConfig<Slot134Config>(GameSubTypeId))
                .As<JackpotConfig>()
                .As<IWheelOfFortuneConfig>()
                .As<Slot134Config>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot134SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<FooterWithGameStateMachine<Slot134Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134JackpotHelper>().As<IJackpotHelper>().As<IBaseJackpotHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot134FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NoAdditionalPopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
            // Fully qualified so the finder from the Slot134.SubstituteWild namespace is the one
            // bound to IIconsFinder.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot134.SubstituteWild.Slot134IconsInWinLinesFinder>().As<IIconsFinder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134SubstituteIconsHolder>().As<ISubstituteIconsHolder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot134ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            // TypedParameter.From(true) fills the constructor parameter of type bool with true,
            // leaving Autofac to resolve the remaining parameters.
            builder.RegisterType<ReelEngineComponent>().WithParameter(TypedParameter.From(true))
                .As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // Built by a lambda because the helper takes the literal 35, which Autofac cannot
            // supply by itself.
            builder.Register(c => new Slot134StickyWildHelper(35))
                .As<BaseStickyWildHelper>().InstancePerLifetimeScope();
            // Registered without As, so these components are resolvable only by their own concrete
            // types.
            builder.RegisterType<Slot134JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134WheelOfFortuneComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134CollectibleComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134StickyWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot134SubstituteWildComponent>().InstancePerLifetimeScope();
            builder.Register(c => new StartSlotPopupComponent("start")).InstancePerLifetimeScope();
            // Receives an id array {13}, a state name and an animation-name array; all are fixed
            // here rather than read from config.
            builder.Register(c => new LandedIconComponent(new[] {13}, "anticipation",
                new[] {"anim"})).InstancePerLifetimeScope();

            // The state listener is resolved from the current scope when the lambda runs, so this
            // component shares that scope's listener instance.
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(),
                    new[] {"reels_spin_0"})).InstancePerLifetimeScope();
            // Takes the literal 36, the same value that appears in the draw-order array further
            // down.
            builder.Register(c => new Slot134CollectibleHelper(36)).InstancePerLifetimeScope();
            // The bonus gets the scope's IWheelOfFortuneConfig, which is the Slot134Config loaded
            // above. The result of WithIds is cast back to the concrete type so the lambda's
            // return type, and therefore the registered service type, stays
            // Slot134WheelOfFortuneBonus.
            builder.Register(c => new Slot134WheelOfFortuneBonus(c.Resolve<IEventAggregator>(),
                        c.Resolve<IWheelOfFortuneConfig>())
                    .WithIds(Slot134Constants.Minigames) as Slot134WheelOfFortuneBonus)
                .InstancePerLifetimeScope();
            // Receives a list {1, 18} and an array {35, 36}; the second matches the literals given
            // to the sticky-wild and collectible helpers above.
            builder.Register(c => new StickyIconsDrawOrderComponent(new List<int>() {1, 18},
                new[] {35, 36})).InstancePerLifetimeScope();
        }
    }
}
