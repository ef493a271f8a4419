/*
 * Wires up the Autofac container for one multi-engine slot game by extending
 * MultiEngineComponentsBuilderModule. Load first runs the base registrations, then adds shared and
 * game-specific modules, then calls a series of private helpers for configuration, providers, reel
 * engine, footer, sounds, win lines, progress, cash icons, workers and action providers. Workers
 * and action providers are registered under string names or enum keys, and the transition and
 * state controllers near the top of the class pick them up by those keys. Resolution only happens
 * after Load finishes, so a helper may refer to a name that a later helper registers.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.BuyBonus.Module;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot366.ActionProviders.WinLines;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using TelmeRia.Slot.Slot.Slot340.Animations;
using TelmeRia.Slot.Slot.Slot343.Progress;
using TelmeRia.Slot.Slot.Slot354.Listener;
using TelmeRia.Slot.Slot.Slot376.ActionProviders;
using TelmeRia.Slot.Slot.Slot376.Api.ApiService;
using TelmeRia.Slot.Slot.Slot376.Footer;
using TelmeRia.Slot.Slot.Slot376.BuyBonus;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot376.Features.Landing;
using TelmeRia.Slot.Slot.Slot376.Features;
using TelmeRia.Slot.Slot.Slot376.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet;
using TelmeRia.Slot.Slot.Slot376.Icons;
using TelmeRia.Slot.Slot.Slot376.Progress;
using TelmeRia.Slot.Slot.Slot376.Providers;
using TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins.Jackpots.Items;
using TelmeRia.Slot.Slot.Slot376.Providers.MysteryReplacement;
using TelmeRia.Slot.Slot.Slot376.Providers.Spin;
using TelmeRia.Slot.Slot.Slot376.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot376.WinLines;
using TelmeRia.Slot.Slot.Slot376.WinLines.Workers;
using TelmeRia.Slot.Slot.Slot376.Workers;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet.Workers;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot261;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot366.Features.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot237;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GameStateMachine;
using Slots.Common.Utils;
using System.Linq;
using System.Collections.Generic;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Slot.Slot376.Conditions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Config;
using System.Linq.Expressions;
using Slots.Common.FeatureChecker;
using ReelsEngine.IconsStorageProviders;

namespace TelmeRia.Slot.Slot.Slot376.Module
{
    /// <summary>
    /// Extends the multi-engine builder module; every registration here is added after the base
    /// ones, so for a service that both register, a plain Resolve returns this module's choice
    /// under Autofac's last-registration-wins rule.
    /// </summary>
    public class Slot376MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Registration keys for the start and stop action providers; private because only
        /// RegisterActionProviders and RegisterWorkers use them, and each value equals its constant
        /// name.
        /// </summary>
        private static class ActionProviders
        {
            public const string RegularSlotStart = "RegularSlotStart";
            public const string RegularSlotStop = "RegularSlotStop";
        }

        /// <summary>
        /// Public string keys for the IWorker registrations in RegisterWorkers and
        /// RegisterTransitions; each value equals its constant name, so a literal with the same
        /// text resolves the same worker.
        /// </summary>
        public static class Workers
        {
            public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
            public const string ScatterWinLinesAnimationWorker = "ScatterWinLinesAnimationWorker";
            public const string DeleteWildsWorker = "DeleteWildsWorker";
            public const string WildProgressByReelUpdateWorker = "WildProgressByReelUpdateWorker";
            public const string ExtraWinWorker = "ExtraWinWorker";
            /// <summary>
            /// Key of the composite worker built in RegisterWorkers that runs the progress,
            /// extra-win, button and win-line steps after a regular spin.
            /// </summary>
            public const string ProgressWithExtraWinWorker = "ProgressWithExtraWinWorker";
            public const string SlotStartWorker = "SlotStartWorker";
            public const string SlotStopWorker = "SlotStopWorker";
            public const string SpinProgressUpdateWorker = "SpinProgressUpdateWorker";
            public const string UpdateFooterWorker = "UpdateFooterWorker";
            public const string EnableButtonsWorker = "EnableButtonsWorker";
            public const string BuyBonusEnableSpinButtonWorker = "BuyBonusEnableSpinButtonWorker";
            /// <summary>
            /// Key of the composite that gates a footer update on a condition and then runs
            /// SlotStopWorker.
            /// </summary>
            public const string CompositeSlotStopWorker = "CompositeSlotStopWorker";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Kept first so that, for any service this module also registers, the later
            // registrations below win a plain Resolve.
            base.Load(builder);

            // Built by a lambda rather than RegisterType so the literal control name can be passed
            // next to the resolved ITouchAreaProvider.
            builder.Register(c => new InfoTooltipComponent(c.Resolve<ITouchAreaProvider>(), "tooltip_btn"))
                .InstancePerLifetimeScope();

            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot376MaasModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            // ExternallyOwned tells Autofac not to dispose the popup controller; with no lifetime
            // given, each resolve creates a new one.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>().ExternallyOwned();
            // Supplies the condition registrar, which is presumably where conditions such as the
            // "ProgressCompleted" key used by CompositeSlotStopWorker get registered.
            builder.RegisterType<Slot376ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterModule<Slot376StateMachineModule>();
            builder.RegisterModule<Slot376FreeSpinsModule>();
            builder.RegisterModule<Slot376FakeReelsModule>();
            builder.RegisterModule<Slot376ProgressionModule>();
            // The jackpot module takes its id as a constructor argument, so it is registered as an
            // instance rather than by type.
            builder.RegisterModule(new Slot376JackpotModule("Slot376MegaJackpot"));

            // Buy-bonus support is shared code configured by the feature type, with the
            // game-specific configuration module and button availability component added right
            // after.
            builder.RegisterModule(new BuyBonusCommonModule(FeatureType.Slot376BuyBonus));
            builder.RegisterModule<Slot376BuyBonusConfigurationModule>();
            builder.RegisterType<Slot376BuyBonusButtonAvailabilityComponent>()
                .As<BuyBonusButtonAvailabilityComponent>().InstancePerLifetimeScope();

            builder.RegisterType<LastPlayedBetStorageComponent>().InstancePerLifetimeScope();

            // Only the constructor parameter whose type is IStartSlotController is overridden, and
            // it is filled with the service named "CompositeStartSlotController"; all other
            // parameters resolve normally.
            builder.RegisterType<StartSlotComponent>()
                .WithParameter(
                    new ResolvedParameter((pi, ctx) => pi.ParameterType == typeof(IStartSlotController),
                        (pi, ctx) => ctx.ResolveNamed<IStartSlotController>("CompositeStartSlotController")))
                .InstancePerLifetimeScope();

            // Named but given no lifetime, so Autofac creates a new instance on every resolve by
            // this name.
            builder.RegisterType<Slot376ProgressStartSlotController>()
                .Named<IStartSlotController>("ProgressStartSlotController");

            // Order among these helpers does not matter for references, because names resolved
            // inside lambdas or ResolvedParameter are looked up at resolve time, after every
            // helper has run; for example RegisterTransitions refers to workers that
            // RegisterWorkers adds later.
            RegisterTransitions(builder);
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterReelEngine(builder);
            RegisterStickyWilds(builder);
            RegisterLandingAnimators(builder);
            RegisterDecorators(builder);
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            RegisterSounds(builder);
            RegisterWinLines(builder);
            RegisterWildProgressByBet(builder);
            RegisterCashIcons(builder);
            RegisterWorkers(builder);
            RegisterActionProviders(builder);

            // Everything from here on is registered once per lifetime scope, so all consumers
            // within a scope share the same instance.
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            // Registered as DefaultIconModelComponent, so code that asks for the default icon
            // model receives this implementation.
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            // The background component receives its four layer or state names as string literals.
            builder.Register(c => new CustomBackgroundComponent("bg", "bg_0", "bg_1", "respin"))
                .InstancePerLifetimeScope();

            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309DynamicToIconIndexConverter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309IconsSubstituter>().InstancePerLifetimeScope();
            builder.RegisterType<MultiModeSwitcherInitComponent>()
                .InstancePerLifetimeScope();

            // A single registration exposed as three services with a per-scope lifetime, so the
            // base class, the interface and the concrete type all resolve to the same switcher
            // object within a scope.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot376TopTapesReplacer>().InstancePerLifetimeScope();

            // Consumers of SpinGameLogicComponentListener receive the listener implementation from
            // another slot package.
            builder.RegisterType<Slot354SpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot376IconSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376IconEnumeratorComponent>().As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the regular start and stop action providers, both bound to the IReelSoundModel
        /// named "RegularSounds".
        /// </summary>
        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // With no lifetime given, a new start provider is created each time it is resolved;
            // Autofac treats Named as a string key, so ForKeyed with the same string in
            // RegisterWorkers finds this registration.
            builder.RegisterType<Slot376RegularSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.RegularSlotStart)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

            // Registered under both a name and the SpinType.Regular key; Slot376SlotStopWorker
            // resolves it through the enum key.
            builder.RegisterType<Slot376RegularSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.RegularSlotStop)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Keyed<ISlotActionProvider>(SpinType.Regular);
        }

        /// <summary>
        /// Registers each worker under a Workers key, then builds two composite workers from those
        /// keys.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot376WinLinesWorker>().Named<IWorker>(Workers.WinLinesAnimationWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot376ScatterWinLinesWorker>().Named<IWorker>(Workers.ScatterWinLinesAnimationWorker)
                .InstancePerLifetimeScope();

            // The RegularSlotStart provider is injected by key, and a string key matches the Named
            // registration above.
            builder.RegisterType<Slot376SlotStartWorker>()
                .Named<IWorker>(Workers.SlotStartWorker)
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(ActionProviders.RegularSlotStart))
                .InstancePerLifetimeScope();

            // The stop provider is chosen by the SpinType.Regular key, not by the RegularSlotStop
            // name, so both keys on that registration must stay in place.
            builder.RegisterType<Slot376SlotStopWorker>()
                .Named<IWorker>(Workers.SlotStopWorker)
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.Regular))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot376DeleteWildsWorker>()
                .Named<IWorker>(Workers.DeleteWildsWorker)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot376WildProgressByReelUpdateWorker>()
                .Named<IWorker>(Workers.WildProgressByReelUpdateWorker)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot376SpinProgressUpdateWorker>()
                .Named<IWorker>(Workers.SpinProgressUpdateWorker)
                .InstancePerLifetimeScope();

            // These four workers come from other slot packages or this game's own code and are
            // only needed as parts of the composite below.
            builder.RegisterType<Slot340ExtraWinWorker>().Named<IWorker>(Workers.ExtraWinWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot366UpdateFooterWorker>().Named<IWorker>(Workers.UpdateFooterWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot376EnableButtonsWorker>().Named<IWorker>(Workers.EnableButtonsWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot376BuyBonusEnableSpinButtonWorker>().Named<IWorker>(Workers.BuyBonusEnableSpinButtonWorker).InstancePerLifetimeScope();

            // The lambda runs once per lifetime scope, so the composite and the workers inside it
            // are the per-scope instances of those named workers. The series receives, in order: a
            // parallel group of the wild-progress update and the worker named
            // "ProgressionUpdateWorker", then spin progress, extra win, button enabling, and
            // finally a parallel group of win-line animation and footer update. Reordering the
            // arguments changes the order of the steps.
            builder.Register(c =>
                    new CompositeSeriesWorker(
                        new CompositeParallelWorker(
                            c.ResolveNamed<IWorker>(Workers.WildProgressByReelUpdateWorker),
                            c.ResolveNamed<IWorker>("ProgressionUpdateWorker")),
                        c.ResolveNamed<IWorker>(Workers.SpinProgressUpdateWorker),
                        c.ResolveNamed<IWorker>(Workers.ExtraWinWorker),
                        c.ResolveNamed<IWorker>(Workers.EnableButtonsWorker),
                        new CompositeParallelWorker(c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker), c.ResolveNamed<IWorker>(Workers.UpdateFooterWorker))
                        ))
                .Named<IWorker>(Workers.ProgressWithExtraWinWorker)
                .InstancePerLifetimeScope();

            // The footer worker named "Footer_UpdateState_ToBusyStop" is wrapped with the
            // IConditionProvider and the "ProgressCompleted" condition key, and is placed ahead of
            // SlotStopWorker in the series.
            builder.Register(c => new CompositeSeriesWorker(
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"), c.Resolve<IConditionProvider>(), "ProgressCompleted"),
                    c.ResolveNamed<IWorker>(Workers.SlotStopWorker)))
                .Named<IWorker>(Workers.CompositeSlotStopWorker)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The footer combines the game-state-machine wrapper with the total-win variant that has
        /// no lines; the highlight controller is registered both by itself and through the generic
        /// controller factory.
        /// </summary>
        private void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot376FooterWithGameStateMachine<Slot376FooterWithTotalWinWithoutLines>>().As<FooterComponent>().InstancePerLifetimeScope();


            builder.RegisterType<SlotControllerFactory<Slot376HighlightController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376HighlightController>().InstancePerLifetimeScope();

        }

        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // Draw order is built from PriorityIconIds of the icons config, which is resolved when
            // the component is first created in a scope.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot376IconsConfig>().PriorityIconIds))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Consumers asking for RandomSlotSoundsComponent receive the Maas variant.
        /// </summary>
        private void RegisterSounds(ContainerBuilder builder)
        {
            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();

        }

        private void RegisterDecorators(ContainerBuilder builder)
        {
            // Every resolved ISpinRequestor<SpinResponse> is wrapped in
            // MultiEngineDecoratorSpinRequestor, which receives the inner requestor.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            // Both landing registrations below merge EmptyCashIcons and SpecialIconId from the
            // icons config into one id set.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // Union starting from an empty list yields distinct ids in first-seen order; for
            // example, EmptyCashIcons {10, 11} and SpecialIconId {11, 12} give {10, 11, 12}. The
            // three strings are passed to LandedIconComponent as literals.
            builder.Register(c => new LandedIconComponent(
                    new List<int>().Union(c.Resolve<Slot376IconsConfig>().EmptyCashIcons)
                        .Union(c.Resolve<Slot376IconsConfig>().SpecialIconId).ToList(),
                    "anticipation", "anim", "transition"))
                .InstancePerLifetimeScope();

            // Registered as ILandingAnimator and given fixed arguments: the list {0, 1, 2}, false,
            // 0, an array of ten entries that are all 6, and the same merged id set as an array
            // instead of a list.
            builder.Register(c => new ParametricLandingAnimationComponent<Slot376LandingAnimator>(new List<int>{0,1,2},
                false,
                0, new[] {6, 6, 6, 6, 6, 6, 6, 6, 6, 6}, 
                new List<int>().Union(c.Resolve<Slot376IconsConfig>().EmptyCashIcons)
                    .Union(c.Resolve<Slot376IconsConfig>().SpecialIconId).ToArray())).As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the parameter configs, then loads the main config and exposes each of its
        /// sections as its own service.
        /// </summary>
        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot376ParamsConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376CashIconsConfig>().InstancePerLifetimeScope();
            // The main config is loaded once per scope through ISlotConfigManager for the current
            // slot id, and every section registration below reads from that one loaded instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot376MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            // OnActivated calls PostConstruction after Autofac has built the params object, before
            // any consumer receives it.
            builder.RegisterType<Slot376SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope().OnActivated(h => h.Instance.PostConstruction());

            builder.Register(c => c.Resolve<Slot376MainConfig>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot376MainConfig>().AnticipationConfig).InstancePerLifetimeScope();
            // Nested sections are reached through AnticipationConfig, so a null AnticipationConfig
            // would make these two registrations throw when resolved.
            builder.Register(c => c.Resolve<Slot376MainConfig>().AnticipationConfig.AnticipationCalculatorConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot376MainConfig>().AnticipationConfig.AnticipationConfiguration).As<IAnticipationConfig>().InstancePerLifetimeScope();
            // Exposed both as IDefaultSwitcherConfig and as its own type, so both return the same
            // section object within a scope.
            builder.Register(c => c.Resolve<Slot376MainConfig>().SwitcherConfig).As<IDefaultSwitcherConfig>().AsSelf().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot376MainConfig>().WildProgressByBetConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot376MainConfig>().SubstituteConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot376MainConfig>().ProgressiveConfig).InstancePerLifetimeScope();
            // The progression section is exposed under three services that all resolve to the same
            // object.
            builder.Register(c => c.Resolve<Slot376MainConfig>().ProgressionConfig).As<ISlot376ProgressionConfig>().As<ISlot237ChestConfig>().AsSelf().InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // SingleInstance means the lambda runs once, on the first IUpdatable resolve, and that
            // same multi-reel engine is returned from then on.
            builder.Register(r => r.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();
            // Consumers of ReelEngineComponentBase receive the game's reel engine component.
            builder.RegisterType<Slot376ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
        }

        private void RegisterProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot376MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
            // The request DTO configuration is a container-wide singleton, unlike the per-scope
            // providers around it.
            builder.RegisterType<Slot376MaasRequestDtoConfiguration>().As<TelmeRia.Shared.Maas.Request.DtoConfiguration.IMaasRequestDtoConfiguration>().SingleInstance();

            builder.RegisterType<Slot376StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            // These providers are registered by interface, so consumers depend only on the
            // abstraction.
            builder.RegisterType<Slot376MysteryIconProvider>().As<ISlot376MysteryIconProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376ViewReelsModifier>().As<ISlot376ViewReelsModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376RedFreeSpinJackpotItemsProvider>()
                .As<ISlot376RedFreeSpinJackpotItemsProvider>()
                .InstancePerLifetimeScope();
            // The progress provider is reused from another slot package, and its config interface
            // is filled by this game's Slot376ProgressProviderConfig.
            builder.RegisterType<Slot355MaasProgressProvider>()
                .As<ISlot355MaasProgressProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot376ProgressProviderConfig>()
                .As<ISlot355MaasProgressProviderConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot366ProgressStateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366ProgressUpdateProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each controller pairs one named worker with a TransitionIndex built from a transition
        /// type and its source and target state names. All of them share the ITransitionController
        /// service, so only a collection resolve returns them all; a plain resolve returns only the
        /// last one.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            // The init-to-idle transition runs the worker named "ProgressionRestoreWorker".
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionRestoreWorker"))
                .As<ITransitionController>()
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();

            // Placing InstancePerLifetimeScope before the second WithParameter makes no
            // difference, since both calls configure the same registration.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStartWorker))
                .As<ITransitionController>().InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")));

            // A regular-spin stop runs the composite that includes the conditional footer update,
            // while the scatter and free-spin stops below run the plain SlotStopWorker.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeSlotStopWorker))
                .As<ITransitionController>().InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")));

            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStopWorker))
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")));

            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStopWorker))
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")));

            // A state controller rather than a transition controller: the worker is attached to
            // the "DeleteWilds" state, and the state name reaches the constructor through the
            // string-typed parameter.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.DeleteWildsWorker))
                .As<IStateMachineStateController>()
                .WithParameter(new TypedParameter(typeof(string), "DeleteWilds"))
                .InstancePerLifetimeScope();

            // The regular-spin-to-idle transition runs the full progress and extra-win composite
            // built in RegisterWorkers.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ProgressWithExtraWinWorker))
                .As<ITransitionController>()
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();

            // The literal has the same value as Workers.BuyBonusEnableSpinButtonWorker, so this
            // attaches that worker to the "Idle" state.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("BuyBonusEnableSpinButtonWorker"))
                .As<IStateMachineStateController>()
                .WithParameter(new TypedParameter(typeof(string), "Idle"))
                .InstancePerLifetimeScope();

        }

        /// <summary>
        /// Three win-line providers share the same service type; a collection resolve gets all
        /// three, and a plain resolve gets the last one. ForNamed and ForKeyed with the string
        /// "RegularSounds" select the same sound model.
        /// </summary>
        private void RegisterWinLines(ContainerBuilder builder)
        {
            builder.RegisterType<Slot376RegularWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();

            builder.RegisterType<Slot366ScatterWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();

            builder.RegisterType<Slot366AutoSpinWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers by-bet progress and sticky-icon data providers, progress UI and controllers,
        /// and icon helpers reused from other slot packages.
        /// </summary>
        private void RegisterWildProgressByBet(ContainerBuilder builder)
        {
            builder.RegisterType<SpinResponseProgressByBetDataProvider<SpinResponse>>().As<IProgressByBetDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinResponseStickyIconsByBetDataProvider<SpinResponse>>()
                .As<IStickyIconsByBetDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot376ProgressFacade>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376ProgressPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376SpinProgressPanelController<Slot376SpinProgressUiControl>>()
                .As<ISlot376SpinProgressPanelController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot343ProgressModelSizeProvider>()
                .As<IProgressModelSizeProvider>()
                .InstancePerLifetimeScope();

            // One progress controller per scope serves both this game's interface and the reused
            // one.
            builder.RegisterType<Slot376ProgressController>()
                .As<ISlot376SpinProgressController>()
                .As<ISlot261SpinProgressController>()
                .InstancePerLifetimeScope();
            // InstancePerDependency gives each consumer its own data provider instead of a
            // per-scope shared one.
            builder.RegisterType<Slot261ProgressDataProvider>().InstancePerDependency();
            builder.RegisterType<Slot376ProgressComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ReelEngineOverlappingIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376SpinReelProgressController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot309ByBetProgressStateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376StickyWildController>()
                .As<ISlot376StickyWildController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot309ProgressIconsProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot376ProgressBarSizeCalculator>()
                .As<IProgressBarSizeCalculator>()
                .InstancePerLifetimeScope();
            
            // Consumers that ask for Slot343IconModifier receive the Slot376 modifier.
            builder.RegisterType<Slot376IconModifier>()
                .As<Slot343IconModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376ProgressFlowController>().InstancePerLifetimeScope();
        }
        
        private void RegisterStickyWilds(ContainerBuilder builder)
        {
            // Both constructor values are matched by type, the string "wild_holder" and the int 0,
            // so any other string or int parameter in that constructor would receive the same
            // values.
            builder.RegisterType<Slot261ReelsAreaMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "wild_holder"))
                .WithParameter(new TypedParameter(typeof(int), 0))
                .As<IIconMovementController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the pay table provider and the cash icon component and controller; the
        /// controller is exposed through the generic cash-icons interface for CashIconItem.
        /// </summary>
        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot376PayTableProvider>().As<ISlot376PayTableProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376CashIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376CashIconController>().As<ICashIconsController<CashIconItem>>().InstancePerLifetimeScope();
        }
    }
}
