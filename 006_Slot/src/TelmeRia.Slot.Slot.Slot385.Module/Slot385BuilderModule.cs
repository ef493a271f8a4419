/*
 * Autofac module that fills the dependency container for one slot game by combining registrations
 * from this slot's own types with components from several other slot folders (Slot280, Slot305,
 * Slot317, Slot356). Load runs the base registrations first, then adds submodules, binds shared
 * abstractions to concrete components, and finally calls private helpers for configs, spin
 * requesting, animations, action providers, landing, anticipation and the bet-change popup. Nearly
 * every registration is InstancePerLifetimeScope, so the consumers within one scope share an
 * instance. Many factory lambdas read the same Slot356Config, which RegisterConfigs loads once per
 * scope for the current slot id. Named action providers are tied to the animation components that
 * need them through the ActionProviders key constants.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.Regular;
using TelmeRia.Slot.Slot.Slot317.Animations;
using TelmeRia.Slot.Slot.Slot317.Conditions;
using TelmeRia.Slot.Slot.Slot317.Footer;
using TelmeRia.Slot.Slot.Slot317.Modules;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.Enumerator;
using TelmeRia.Slot.Slot.Slot356.FakeReels;
using TelmeRia.Slot.Slot.Slot356.Footer;
using TelmeRia.Slot.Slot.Slot356.InfoTooltip;
using TelmeRia.Slot.Slot.Slot356.Modules;
using TelmeRia.Slot.Slot.Slot356.Switcher;
using TelmeRia.Slot.Slot.Slot385.Anticipation;
using TelmeRia.Slot.Slot.Slot385.Condition;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot385.Module
{
    /// <summary>
    /// Subclasses can replace the jackpot and respins submodules by overriding the two virtual
    /// hooks called from Load; everything else is fixed here.
    /// </summary>
    public class Slot385BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first because Autofac makes the last registration of a service its default.
            // Registering afterwards lets the bindings below replace any defaults the base module
            // set for the same services.
            base.Load(builder);

            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<AnticipationModule>();
            builder.RegisterModule<TelmeRia.Shared.Popups.StartSlot.StartSlotPopupModule>(); // the start popup's controller and validator that StartSlotPopupComponentNew takes, as Slot356BuilderModule's
            builder.RegisterModule<Slot317StateMachineModule>();
            builder.RegisterModule<Slot317BaseGameModule>();
            builder.RegisterModule<Slot356FreeSpinsModule>();
            builder.RegisterModule<Slot356HoldScatConfigurationModule>();
            builder.RegisterModule<Slot356CashIconsModule>();
            // These two are virtual calls, so the submodules they register depend on the runtime
            // type of this module.
            RegisterJackpotModule(builder);
            RegisterRespinsModule(builder);
            // Slot385SlotParams is registered under its own type so that the IGraphicsSlotParams
            // factory below can resolve that same scoped instance rather than build a second one.
            builder.RegisterType<Slot385SlotParams>().InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create(() => c.Resolve<Slot385SlotParams>())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponentNew>().InstancePerLifetimeScope();
            // Slot317AutoSpinAnimationComponent is also registered as
            // SpinGameLogicComponentListener further down. A collection resolve yields both in
            // registration order, while a single resolve yields the later one.
            builder.RegisterType<AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().InstancePerLifetimeScope();

            // A lambda is needed because the constructor takes plain values picked out of config
            // sections. The repeated Resolve calls return the same per-scope config objects that
            // RegisterConfigs sets up.
            builder
                .Register(c => new
                    Slot356IconEnumeratorComponent(
                        c.Resolve<Slot356Config>().Icons.EmptyIconId,
                        c.Resolve<Slot356Config>().Icons.RegularIconsIds,
                        c.Resolve<Slot356SlotSwitcherConfig>().RegularReSpinsSlotMode,
                        c.Resolve<Slot356SlotSwitcherConfig>().RegularReSpinsBonusReelId,
                        c.Resolve<Slot356SlotSwitcherConfig>(),
                        c.Resolve<Slot356Config>().BonusReel,
                        c.Resolve<ISlotSwitcherEngineConfig>()))
                .As<IconEnumeratorComponent>().InstancePerLifetimeScope();
                
            builder.RegisterType<Slot317FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot280TotalWinAnimationComponent>()
                .As<TotalWinAnimationComponent>()
                .As<ISlot280TotalWinAnimator>()
                .InstancePerLifetimeScope();

            // TypedParameter supplies true for the constructor's bool parameter, which the
            // container cannot resolve by itself.
            builder
                .RegisterType<MultiEngineReelEngineComponent>()
                .As<ReelEngineComponentBase>()
                .WithParameter(TypedParameter.From(true))
                .InstancePerLifetimeScope();

            // This is the first of two IConditionRegistrar registrations. Consumers of
            // IEnumerable<IConditionRegistrar> receive both, while a single resolve returns
            // Slot385ConditionRegistrar because it is registered last.
            builder
                .Register(c => new Slot317ConditionRegistrar(
                    c.Resolve<Slot356Config>().Icons.StickyIconsIds,
                    c.Resolve<Slot356Config>().Icons.StickyJackpotIconsIds,
                    c.Resolve<Slot356Config>().BonusReel,
                    c.Resolve<Core.ReelNetAPI.IResponseProvider<Core.ReelNetAPI.SpinResponse>>(),
                    c.Resolve<Shared.Slot.EnvironmentComponents.Decorators.IStartGameResponseProvider>()))
                .As<Core.Conditions.IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot385ConditionRegistrar>().As<Core.Conditions.IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356InfoTooltipComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot305GameMusicController>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultSlotSwitcherInitializerComponent>().InstancePerLifetimeScope();

            // Both service types come from one registration, so within a scope they resolve to the
            // same switcher instance.
            builder.RegisterType<Slot356SlotSwitcher>()
                .As<SlotSwitcherBase>()
                .As<ISlotSwitcherControllerWithModes>()
                .InstancePerLifetimeScope();

            // The helpers register independent services, so their order only matters where two of
            // them register the same service. Only RegisterAnimationComponents does that, with its
            // second SpinGameLogicComponentListener.
            RegisterConfigs(builder);

            RegisterSpinRequestor(builder);

            RegisterAnimationComponents(builder);

            RegisterActionProviders(builder);

            RegisterLandingAnimation(builder);

            RegisterAnticipation(builder);

            RegisterChangeBetWarning(builder);

            // No lifetime is given, so Autofac's default applies and each resolve creates a new
            // provider, unlike the scoped registrations around it.
            builder.RegisterType<Slot356FakeReelsProvider>().AsSelf().As<IFakeReelsProvider>();
        }

        protected virtual void RegisterJackpotModule(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot385JackpotModule>();
        }

        protected virtual void RegisterRespinsModule(ContainerBuilder builder)
        {
            // The string passed to the respins module is used as given; it is not one of the
            // ActionProviders keys.
            builder.RegisterModule(new Slot385ReSpinsModule("Slot385MegaJackpot"));
        }

        private void RegisterConfigs(ContainerBuilder builder)
        {
            // The whole custom config is loaded once per lifetime scope, keyed by the slot id read
            // from ICurrentSlotIdStorage. Every section registration below reads from this one
            // instance.
            builder.Register(c => c
                .Resolve<ISlotConfigManager>()
                .LoadCustomConfig<Slot356Config>(c.Resolve<Shared.Slot.ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();

            // The lambda's return type becomes the service type, so each section is resolvable by
            // its own concrete class.
            builder.Register(c => c.Resolve<Slot356Config>().Regular).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot356Config>().Respin).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot356Config>().Icons).InstancePerLifetimeScope();
            // These two sections are exposed only under the anticipation abstractions, so
            // consumers asking for those abstractions receive sections of this slot's config.
            builder.Register(c => c.Resolve<Slot356Config>().Anticipation).As<Shared.Slot.Anticipation.Config.IAnticipationConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot356Config>().ScatterAnticipation).As<Shared.Slot.Anticipation.Calculator.AnticipationCalculatorConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot356Config>().StickyIcons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot356Config>().BonusReel).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot356Config>().Jackpot).AsSelf().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot356Config>().DoubleRsReelConfig).AsSelf().InstancePerLifetimeScope();
            // The Switcher section is exposed both as itself and as ISlotSwitcherEngineConfig. It
            // is one object, so both consumers see the same values.
            builder.Register(c => c.Resolve<Slot356Config>().Switcher).AsSelf().As<ISlotSwitcherEngineConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot356SlotSwitcherConfigWrapper>().As<ISlotSwitcherModesEngineConfig>().InstancePerLifetimeScope();
        }

        private void RegisterSpinRequestor(ContainerBuilder builder)
        {
            builder
                .RegisterType<MultiEngineSpinRequestor>()
                .As<Core.BaseGame.GameStateMachine.ISpinRequestor<Core.ReelNetAPI.SpinResponse>>()
                .InstancePerLifetimeScope();
        }

        private void RegisterAnimationComponents(ContainerBuilder builder)
        {
            // ForNamed binds the constructor's ISlotActionProvider parameter to the provider
            // registered under the same key in RegisterActionProviders. Without it Autofac would
            // look for an unnamed ISlotActionProvider.
            builder
                .RegisterType<Slot317RegularSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<Actions.ISlotActionProvider>(ActionProviders.StartRegularSpin))
                .As<Actions.Lines.Animations.RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // The sound model comes from a keyed registration. Resolution fails if nothing in the
            // container is registered under that key.
            builder
                .RegisterType<Slot317FreeSpinsAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<Core.Sounds.IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(ResolvedParameter.ForNamed<Actions.ISlotActionProvider>(ActionProviders.StartFreeSpin))
                .As<Actions.Lines.Animations.FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // This uses the Scatter constant, whose value matches the literal "Scatter" used when
            // the scatter provider is registered.
            builder
                .RegisterType<Slot317ScatterAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<Core.Sounds.IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(ResolvedParameter.ForNamed<Actions.ISlotActionProvider>(ActionProviders.Scatter))
                .As<Actions.Lines.Animations.ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            // This is the second SpinGameLogicComponentListener registration, so it is the default
            // for single resolves of that service.
            builder.RegisterType<Slot317AutoSpinAnimationComponent>().As<Shared.Slot.SlotCommon.SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();
        }

        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // The three win-line providers share one service type. A consumer taking an
            // IEnumerable gets all three in this registration order, while a single resolve
            // returns the last one.
            builder
                .RegisterType<Slot317RegularWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<Core.Sounds.IReelSoundModel>("RegularSounds"))
                .As<Actions.ISlotActionProvider<Actions.Lines.WinLineActionType>>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317FreeSpinWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<Core.Sounds.IReelSoundModel>("RegularSounds"))
                .As<Actions.ISlotActionProvider<Actions.Lines.WinLineActionType>>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317FreeSpinScatterWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<Core.Sounds.IReelSoundModel>("RegularSounds"))
                .As<Actions.ISlotActionProvider<Actions.Lines.WinLineActionType>>()
                .InstancePerLifetimeScope();

            // These names must equal the keys passed to ResolvedParameter.ForNamed in
            // RegisterAnimationComponents, or those animation components cannot be constructed.
            builder.RegisterType<Slot317StartRegularSpinActionProvider>()
                .Named<Actions.ISlotActionProvider>(ActionProviders.StartRegularSpin)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317StartFreeSpinActionProvider>()
                .Named<Actions.ISlotActionProvider>(ActionProviders.StartFreeSpin)
                .InstancePerLifetimeScope();

            // This uses the literal "Scatter" rather than the constant; the two strings must stay
            // equal.
            builder.RegisterType<Slot317ScatterWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<Core.Sounds.IReelSoundModel>("RegularSounds"))
                .Named<Actions.ISlotActionProvider>("Scatter")
                .InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimation(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // The icon list handed to LandedIconComponent holds only the scatter icon id from the
            // icons config.
            builder
                .Register(
                    c => new LandedIconComponent(
                        new List<int>() { c.Resolve<Slot356IconsConfig>().ScatterIconId },
                        "anim",
                        new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // The first argument is the engine index list that the modes config maps to its
            // regular slot mode. The last argument again contains only the scatter icon id.
            builder
                .Register(c =>
                    new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                        c.Resolve<ISlotSwitcherModesEngineConfig>()
                            .GetModeEngineIndexes(c.Resolve<ISlotSwitcherModesEngineConfig>().RegularSlotMode),
                        false,
                        3,
                        new[] { 1, 1, 1, 1, 1 },
                        new[] { c.Resolve<Slot356IconsConfig>().ScatterIconId }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder
                .RegisterType<OnePerReelCalculator>()
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();
            // The custom parameter matches any constructor parameter whose declared type is
            // exactly IList<int>. It supplies a new list holding only the scatter icon id for each
            // construction.
            builder
                .RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                                                     (p, c) => new List<int>() { c.Resolve<Slot356IconsConfig>().ScatterIconId }))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot385AnticipationFactory>()
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }

        private void RegisterChangeBetWarning(ContainerBuilder builder)
        {
            builder.RegisterType<Slot356FooterComponent>().As<Footer.FooterComponent>().InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317.HoldScat.Slot317ChangeBetPopupController>()
                .As<Slot317.HoldScat.ISlot317ChangeBetPopupController>()
                .InstancePerLifetimeScope();

            // ExternallyOwned keeps the container from disposing these popup controllers. With no
            // lifetime set, each resolve returns a new one.
            builder.RegisterType<Slot211.ChangeBet.ChangeBetPopupController>().ExternallyOwned();
        }

        /// <summary>
        /// These constants are the keys shared by the Named registrations and the ForNamed
        /// parameters, keeping both sides in step.
        /// </summary>
        private class ActionProviders
        {
            public const string StartRegularSpin = "StartRegularSpin";
            public const string StartFreeSpin = "StartFreeSpin";
            public const string Scatter = "Scatter";
            public const string StopRegularSpin = "StopRegularSpin";
        }
    }
}
