/*
 * Autofac module that assembles this slot machine mostly from shared and Slot336 building blocks,
 * with Slot371 versions of the footer, regular-spin, scatter and win-line animations, and the
 * progression-update worker. Load first runs the base multi-engine registrations and pulls in
 * feature modules, then registers components, config sections and landing animators, then calls
 * the provider, progression, animation and free-spin helpers. Most registrations are per lifetime
 * scope, so each scope gets its own set that shares one config instance. Progression workers are
 * registered by name and chained into transition controllers that fire on InitGame-to-Idle and
 * RegularSpin-to-Idle.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot336;
using TelmeRia.Slot.Slot.Slot336.Actions;
using TelmeRia.Slot.Slot.Slot336.ApiService;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.ConditionRegistrar;
using TelmeRia.Slot.Slot.Slot336.FakeReels;
using TelmeRia.Slot.Slot.Slot336.Features;
using TelmeRia.Slot.Slot.Slot336.Features.Animations;
using TelmeRia.Slot.Slot.Slot336.Features.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.Features.Progression.Workers;
using TelmeRia.Slot.Slot.Slot336.IconEnumerators;
using TelmeRia.Slot.Slot.Slot336.Module;
using TelmeRia.Slot.Slot.Slot336.Providers;
using TelmeRia.Slot.Slot.Slot336.Providers.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Providers.Spin;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using TelmeRia.Slot.Slot.Slot371.Animation;
using TelmeRia.Slot.Slot.Slot371.Footer;
using TelmeRia.Slot.Slot.Slot371.Progress;
using TelmeRia.Slot.Slot.Slot371.WinLines;

namespace TelmeRia.Slot.Slot.Slot371.Modules
{
    /// <summary>
    /// Subclasses can change the regular-spin animation through
    /// RegisterRegularSpinAnimationComponent; everything else is fixed by Load.
    /// </summary>
    public class Slot371MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Names under which IWorker registrations are stored and later resolved with ResolveNamed;
        /// a name that is registered and resolved with different strings makes Autofac throw when
        /// the worker is resolved.
        /// </summary>
        private static class Workers
        {
            public const string UpdateProgression = "UpdateProgression";
            public const string RestoreProgression = "RestoreProgression";
            public const string ResetSubstitutions = "ResetSubstitutions";
            public const string ResetUpdateSubstitutions = "ResetUpdateSubstitutions";
            public const string WinLineAnimation = "WinLineAnimation";
            /// <summary>
            /// Its value equals the literal name given to Slot371RegularWinLineActionProvider in
            /// RegisterProgression.
            /// </summary>
            public const string FastSpinWinLineAnimation = "FastSpinWinLineAnimation";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first because Autofac treats the last registration of a service as its default,
            // so the registrations below override any base defaults for the same services.
            base.Load(builder);
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot336MaasModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot336FreeSpinsModule>();
            builder.RegisterModule<Slot336AnticipationModule>();
            builder.RegisterModule<Slot336StateMachineModule>();
            // The jackpot and re-spin modules receive the same jackpot identifier string.
            builder.RegisterModule(new Slot336JackpotModule("Slot371MegaJackpot"));
            builder.RegisterModule(new Slot336ReSpinModule("Slot371MegaJackpot"));
            builder.RegisterModule<Slot336ScatUpgradeModule>();
            builder.RegisterModule<FastSpinMaasModule>();

            // Built by a lambda so the listener is resolved from the container while the three
            // sound names are fixed strings.
            builder.Register(c => new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg",
                "reels_spin", "re_spins_bg")).InstancePerLifetimeScope();

            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsEndEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsStartEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.Slot.Components.InfoTooltip.InfoTooltipComponent>().InstancePerLifetimeScope();
            // One registration with several As calls gives one shared instance per scope for both
            // detector interfaces.
            builder.RegisterType<ReSpinsActivityEngineDetector>()
                .As<IActivityEngineDetector>()
                .As<IActivityReSpinDetector>()
                .InstancePerLifetimeScope();

            // Registered as the base type, so consumers asking for ReelEngineComponentBase receive
            // the multi-engine engine.
            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            // Loads the custom config for whichever slot id is current when the scope first needs
            // it; the section registrations below resolve this same scoped instance, so all
            // sections come from one load.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot336Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).AsSelf()
                .As<ISlot336Config>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336SlotConfig>().As<ISlot336SlotConfig>().InstancePerLifetimeScope();
            // OnActivated calls PostConstruction after Autofac builds the instance, so consumers
            // receive params that have already run it.
            builder.RegisterType<Slot336SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());
            builder.Register(c => c.Resolve<Slot336Config>().SlotSwitcher).InstancePerLifetimeScope();
            // SlotConfig also serves as ILandingIconsConfig, the source of the scatter icon lists
            // used by LandedIconComponent and both landing animators below.
            builder.Register(c => c.Resolve<Slot336Config>().SlotConfig).AsSelf().As<ILandingIconsConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot336Config>().CashIconsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot336Config>().Jackpot).InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot371FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();

            // Wraps whatever ISpinRequestor<SpinResponse> is registered, so spin requests made
            // through that interface pass through the multi-engine decorator.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            // Exposes the registered IMultiReelEngine as IUpdatable, cached as a single instance
            // after the first resolve.
            builder
                .Register(c => c.Resolve<IMultiReelEngine>())
                .As<IUpdatable>()
                .SingleInstance();

            builder.RegisterType<Slot336MaasSlotSwitcher>()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot273IconsSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasModeSwitcherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            // Draw order takes its priority icon ids from the slot config, resolved when the
            // component is first created in a scope.
            builder.Register(c=> new MultiEngineIconsDrawOrderComponent(c.Resolve<ISlot336SlotConfig>().PriorityIconIds))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336FakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineFakeReelsController>().As<IFakeReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
            // Union drops duplicates, so an icon that is both progressive and a regular scatter is
            // listed once; with progressive icons {10, 11} and scatters {11, 12} the component
            // receives {10, 11, 12}, with the "anim" clip and "anticipation" as the one extra
            // name.
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<Slot336ProgressiveConfig>().ProgressiveIcons
                        .Union(c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.RegularScatters])
                        .ToArray(),
                    "anim",
                    new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // Engine indexes of the regular and free-spin modes are merged with Union, so an
            // engine used by both modes appears once; the remaining arguments are passed as
            // written.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    c.Resolve<Slot336SwitcherConfig>().GetModeEngineIndexes(c.Resolve<Slot336SwitcherConfig>().RegularSlotMode)
                        .Union(c.Resolve<Slot336SwitcherConfig>().GetModeEngineIndexes(c.Resolve<Slot336SwitcherConfig>().FreeSpinSlotMode))
                        .ToList(),
                    false,
                    3,
                    new [] { 1, 0, 1, 0, 1 },
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.RegularScatters].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Second ILandingAnimator, for unique scatters on engine indexes 0 through 10;
            // resolving IEnumerable<ILandingAnimator> yields both animators, while resolving one
            // ILandingAnimator yields this later registration.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    new [] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 },
                    false,
                    0,
                    new [] { 3, 3, 3, 3, 3 },
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.UniqueScatters].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot307StartSlotPopupComponent>().InstancePerLifetimeScope();

            // Helper registrations come after the components above, so any service they register
            // again becomes the default.
            RegisterProviders(builder);
            RegisterProgression(builder);
            RegisterAnimations(builder);
            RegisterFreeSpins(builder);
        }

        /// <summary>
        /// Swaps in the Slot336 calculator as the free-spin quantity calculator and registers its
        /// counter component.
        /// </summary>
        private void RegisterFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336FreeSpinsCalculator>().As<IFreeSpinQuantityCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FreeSpinsCounterComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// The free-spin animation gets the IReelSoundModel registered under "FreeSpinsSounds" as
        /// its constructor argument instead of the default sound model.
        /// </summary>
        private void RegisterAnimations(ContainerBuilder builder)
        {
            RegisterRegularSpinAnimationComponent(builder);
            builder.RegisterType<Slot371ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Override point for subclasses; an override that does not call this method leaves this
        /// module with no RegularSpinAnimationComponent registration.
        /// </summary>
        protected virtual void RegisterRegularSpinAnimationComponent(ContainerBuilder builder)
        {
            builder.RegisterType<Slot371RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Route and response providers for start game and spin, route providers for free spin and
        /// re-spin, and the progress provider, all per scope, with the registrar that Autofac
        /// supplies as IProviderRegistrar.
        /// </summary>
        private void RegisterProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<Slot336MaasStartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasStartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasReSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
            builder.RegisterType<Slot336MaasProgressProvider>().As<ISlot336MaasProgressProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Builds the progression workers and binds them to state-machine transitions; the named
        /// and keyed registrations here must match the names and key used in the resolves below.
        /// </summary>
        private void RegisterProgression(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot336ProgressiveModule>();

            // Slot371 provider is reachable as itself or by name and uses the "RegularSounds"
            // sound model.
            builder.RegisterType<Slot371RegularWinLineActionProvider>().AsSelf().Named<ISlotActionProvider>("FastSpinWinLineAnimation")
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));
            // Keyed by SpinType.Regular; this Slot336 provider, not the Slot371 one above, is what
            // the win-line worker receives.
            builder.RegisterType<Slot336RegularWinLineActionProvider>().Keyed<ISlotActionProvider>(SpinType.Regular)
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

            builder.RegisterType<Slot336MaasRestoreProgressionWorker>().Named<IWorker>(Workers.RestoreProgression).InstancePerLifetimeScope();
            builder.RegisterType<Slot371MaasUpdateProgressionWorker>().Named<IWorker>(Workers.UpdateProgression).InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasResetSubstitutionsWorker>().Named<IWorker>(Workers.ResetSubstitutions).InstancePerLifetimeScope();

            // The keyed parameter feeds the worker the SpinType.Regular action provider registered
            // just above.
            builder.RegisterType<Slot371WinLineWorker>().Named<IWorker>(Workers.WinLineAnimation)
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.Regular))
                .InstancePerLifetimeScope();

            // Composite receives resetting substitutions, then updating progression, then the
            // win-line animation, in that argument order, and is itself stored under
            // ResetUpdateSubstitutions for the RegularSpin-to-Idle controller.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>(Workers.ResetSubstitutions),
                c.ResolveNamed<IWorker>(Workers.UpdateProgression),
                c.ResolveNamed<IWorker>(Workers.WinLineAnimation)
            )).Named<IWorker>(Workers.ResetUpdateSubstitutions).InstancePerLifetimeScope();

            // Each WorkerTransitionController registration pairs one worker with one transition;
            // this one runs the restore-progression worker on the InitGame-to-Idle transition.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RestoreProgression))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();

            // Second controller, attached to RegularSpin-to-Idle, runs the composite so
            // substitutions reset, progression updates and win lines animate after a regular spin
            // returns to Idle.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ResetUpdateSubstitutions))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();
        }
    }
}
