/*
 * Builds the Autofac registrations for the Slot400 slot on the multi-engine base. It pulls in the
 * shared and slot-family modules, then registers components per lifetime scope and a config loaded
 * for the current slot id whose sub-sections are exposed as separate services. It also sets up two
 * landing animators, and chains workers into sequences that are attached to state-machine
 * transitions. The lambda registrations run only when a service is resolved, not while this module
 * loads, so they may depend on services that are registered later in this method or by any of the
 * registered modules. Where one service is registered more than once, a single resolve gets the
 * last registration and a collection resolve gets all of them in order.
 */
using Autofac;
using Autofac.Core;
using Autofac.Features.AttributeFilters;
using ZALVETIA.Common.UI;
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
using TelmeRia.Shared.Popups.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.SkippableToken;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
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
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot336;
using TelmeRia.Slot.Slot.Slot336.Actions;
using TelmeRia.Slot.Slot.Slot336.ApiService;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.ConditionRegistrar;
using TelmeRia.Slot.Slot.Slot336.Features;
using TelmeRia.Slot.Slot.Slot336.Features.Animations;
using TelmeRia.Slot.Slot.Slot336.Features.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins;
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
using TelmeRia.Slot.Slot.Slot371.Progress;
using TelmeRia.Slot.Slot.Slot371.WinLines;
using TelmeRia.Slot.Slot.Slot400.Animations;
using TelmeRia.Slot.Slot.Slot400.Config;
using TelmeRia.Slot.Slot.Slot400.Features.WelcomeSlotPopup;
using TelmeRia.Slot.Slot.Slot400.Footer;
using TelmeRia.Slot.SlotCommon;
using System.Linq;
using ApiCommunication;

namespace TelmeRia.Slot.Slot.Slot400.Modules
{
    public class Slot400MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Calls base.Load first so the multi-engine base registrations exist before this slot's
        /// own registrations; for any service registered in both, the later registration here wins
        /// a single resolve. The four private helpers run at the end and add providers, progression
        /// workers, animations and free-spin counting.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot400MaasModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot400FreeSpinsModule>();
            builder.RegisterModule<Slot336AnticipationModule>();
            builder.RegisterModule<Slot336StateMachineModule>();
            builder.RegisterModule<Slot400FakeReelsModule>();
            builder.RegisterModule<Slot400JackpotModule>();
            builder.RegisterModule<Slot400ReSpinsModule>();
            builder.RegisterModule<Slot336ScatUpgradeModule>();
            builder.RegisterModule<FastSpinMaasModule>();
            // The module is constructed with an explicit closing-structure value rather than
            // resolved, so the popup closing behaviour is fixed when the container is built.
            builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.WelcomeFreeSpinsFirstSpin));
            builder.RegisterType<Slot400StartSlotPopupValidator>().As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();
            // Built by hand so three sound identifier strings can be passed next to the resolved
            // state listener; it is registered only under its own type.
            builder.Register(c => new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin", "re_spins_bg")).InstancePerLifetimeScope();
            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsEndEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsStartEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            // One instance per scope serves both detector interfaces, so the two services share
            // its state.
            builder.RegisterType<ReSpinsActivityEngineDetector>().As<IActivityEngineDetector>()
                .As<IActivityReSpinDetector>().InstancePerLifetimeScope();
            // The constructor flag is passed as a constant; consumers resolve this component
            // through ReelEngineComponentBase.
            builder.Register<MultiEngineReelEngineComponent>(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336IconEnumeratorComponent>().As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot400SocialJackpotMappingConfig>().InstancePerLifetimeScope();
            // Loads the Slot400 config once per lifetime scope, on first resolve, keyed by the
            // current slot id. It is exposed both as itself and as ISlot336Config, and the
            // projections below resolve this same instance.
            builder.Register(c =>
                    c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot400Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<ISlot336Config>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot400SlotConfig>()
                .As<ISlot336SlotConfig>()
                .InstancePerLifetimeScope();
            // OnActivated calls PostConstruction on the new instance after Autofac constructs it,
            // so any component that resolves IGraphicsSlotParams receives it only after that call.
            builder.RegisterType<Slot336SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());
            // The registrations from here to the Icons entry each expose one property of the
            // scoped config as its own service. A lambda registration with no As clause is exposed
            // under the lambda's return type.
            builder.Register(c => c.Resolve<Slot400Config>().SlotSwitcher)
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot400Config>().SlotConfig)
                .AsSelf()
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();
            // Only the interface is registered here, so a request for the concrete cash-icons type
            // is not served by this registration.
            builder.Register(c => c.Resolve<Slot400Config>().CashIconsConfig)
                .As<ISlot336CashIconsConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot400Config>().Jackpot)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot400Config>().Icons)
                .InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot400FooterWithGameStateMachineWithText<Slot400FooterWithTotalWinWithoutLines>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            // Every ISpinRequestor<SpinResponse> resolved from the container is wrapped by
            // MultiEngineDecoratorSpinRequestor, which receives the undecorated instance.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            // SingleInstance makes the lambda run once against the root scope, so the IUpdatable
            // keeps whichever IMultiReelEngine that first resolve returned for the container's
            // lifetime.
            builder.Register(c => c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();

            builder.RegisterType<Slot336MaasSlotSwitcher>().AsSelf()
                .As<MultiModeSlotSwitcherBase>().As<IMultiModeSlotSwitcher>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot273IconsSwitcher>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasModeSwitcherComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ConditionRegistrar>().As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            // Draw order comes from PriorityIconIds on ISlot336SlotConfig, which Slot400SlotConfig
            // provides above.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<ISlot336SlotConfig>().PriorityIconIds))
                .InstancePerLifetimeScope();
            // Tracks landed icons of two kinds: progressive icons and the scatter entry of the
            // landing config.
            builder.Register(c =>
            {
                var progressiveIcons = c.Resolve<Slot400ProgressiveConfig>().ProgressiveIcons;
                var scatterIcons = c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter];
                
                // Union drops duplicates and keeps first-seen order. For example, progressive {10,
                // 11} and scatter {1, 10} give {10, 11, 1}.
                var trackableIcons = progressiveIcons.Union(scatterIcons);
                
                return new LandedIconComponent(
                    trackableIcons.ToArray(),
                    "anim",
                    new[] { "anticipation" });
            })
            .InstancePerLifetimeScope();

            // The engine indexes are the union of the regular and free-spin modes' indexes from
            // the switcher config, so an engine used by both modes appears once. For example,
            // regular {0, 1} and free spins {1, 2} give [0, 1, 2]. This animator is limited to
            // scatter icons; the boolean, count and per-reel array are passed as given.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    c.Resolve<Slot336SwitcherConfig>().GetModeEngineIndexes(c.Resolve<Slot336SwitcherConfig>().RegularSlotMode)
                        .Union(c.Resolve<Slot336SwitcherConfig>().GetModeEngineIndexes(c.Resolve<Slot336SwitcherConfig>().FreeSpinSlotMode))
                        .ToList(),
                    false,
                    3,
                    new []{ 1, 0, 1, 0, 1 },
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter].ToArray()) )
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            // A second ILandingAnimator for progressive icons over the explicitly listed engine
            // indexes 0 to 10. Because both animators share the ILandingAnimator service, only a
            // collection resolve returns them both.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    new []{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 },
                    false,
                    0,
                    new []{ 3, 3, 3, 3, 3 },
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Progressive].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            
            // Runs the helpers in a fixed order; since registrations resolve lazily, this order
            // matters only when one of them registers a service that was also registered earlier,
            // and then the later registration wins a single resolve.
            RegisterProviders(builder);
            RegisterProgression(builder);
            RegisterAnimations(builder);
            RegisterFreeSpins(builder);
        }

        /// <summary>
        /// Registers free-spin quantity calculation and the free-spin counter, each per lifetime
        /// scope.
        /// </summary>
        private void RegisterFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336FreeSpinsCalculator>().As<IFreeSpinQuantityCalculator>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot336FreeSpinsCounterComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Replaces the regular, scatter and free-spin animation services with slot-specific types.
        /// </summary>
        private void RegisterAnimations(ContainerBuilder builder)
        {
            // The service type is fully qualified so the RegularSpinAnimationComponent taken is
            // the one in TelmeRia.Slot.Actions.Lines.Animations, whatever other imported
            // namespaces contain.
            builder.RegisterType<Slot400RegularSpinAnimationComponent>().As<global::TelmeRia.Slot.Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot371ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            // The IReelSoundModel constructor argument is resolved by the name "FreeSpinsSounds"
            // instead of by the default registration of that type.
            builder.RegisterType<Slot336FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds")).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the provider registrar, the request DTO configuration, and the route and
        /// response providers for start game, spin, free spin and re-spin. The route and response
        /// providers are registered only as their concrete types, so a consumer must request those
        /// exact types.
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
            builder.RegisterType<Slot336MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>()
                .SingleInstance();
            // Callers get the progress provider only through ISlot336MaasProgressProvider.
            builder.RegisterType<Slot336MaasProgressProvider>().As<ISlot336MaasProgressProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotSkippableTokenProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the progressive module, the win-line action providers and the progression
        /// workers. It then chains the workers into composite sequences and attaches those
        /// sequences to three state-machine transitions through WorkerTransitionController.
        /// </summary>
        private void RegisterProgression(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot400ProgressiveModule>();
            // The literal "FastSpinWinLineAnimation" is the same string as
            // Workers.FastSpinWinLineAnimation, since that constant comes from nameof. Both must
            // stay in step if either is renamed. This provider's IReelSoundModel comes from the
            // name "RegularSounds".
            builder.RegisterType<Slot371RegularWinLineActionProvider>().AsSelf().Named<ISlotActionProvider>("FastSpinWinLineAnimation").WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            // Keyed by SpinType.Regular so the win-line worker below can pick this provider out of
            // the other ISlotActionProvider registrations.
            builder.RegisterType<Slot336RegularWinLineActionProvider>().Keyed<ISlotActionProvider>(SpinType.Regular).WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasRestoreProgressionWorker>().Named<IWorker>(Workers.RestoreProgression)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot371MaasUpdateProgressionWorker>().Named<IWorker>(Workers.UpdateProgression)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasResetSubstitutionsWorker>().Named<IWorker>(Workers.ResetSubstitutions)
                .InstancePerLifetimeScope();
            // The ISlotActionProvider argument is resolved by the SpinType.Regular key, so the
            // worker gets Slot336RegularWinLineActionProvider.
            builder.RegisterType<Slot371WinLineWorker>().Named<IWorker>(Workers.WinLineAnimation)
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.Regular))
                .InstancePerLifetimeScope();
            // Runs the three workers in the order given: reset substitutions, then update
            // progression, then win-line animation. The result is published under the composite
            // name that the RegularSpin-to-Idle controller requests.
            builder.Register<CompositeSequenceWorker>(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(Workers.ResetSubstitutions),
                    c.ResolveNamed<IWorker>(Workers.UpdateProgression),
                    c.ResolveNamed<IWorker>(Workers.WinLineAnimation)))
                .Named<IWorker>(Workers.ResetUpdateSubstitutions)
                .InstancePerLifetimeScope();
            // Used on game start: restore progression first, then the top-tapes replacer,
            // registered under the combined name that the InitGame-to-Idle controller requests.
            builder.Register<CompositeSequenceWorker>(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(Workers.RestoreProgression),
                    c.ResolveNamed<IWorker>(Workers.MultiEngineTopTapesReplacer)))
                .Named<IWorker>(Workers.RestoreProgressionReplaceTopTapes)
                .InstancePerLifetimeScope();

            // Each WorkerTransitionController gets a worker by name and a TransitionIndex that
            // names the transition type and its source and target states. All three are registered
            // as ITransitionController, so a collection resolve yields the three in this order.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RestoreProgressionReplaceTopTapes))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame",
                        "Idle")))
                .InstancePerLifetimeScope();
            // Recovery into free spins runs only the top-tapes replacer, without restoring
            // progression.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.MultiEngineTopTapesReplacer))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame",
                        "FreeSpinRecovery")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ResetUpdateSubstitutions))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin",
                        "Idle")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Keys used for the named IWorker registrations above. Because each value comes from
        /// nameof, it equals its identifier; for example, UpdateProgression holds
        /// "UpdateProgression". Renaming a constant changes its key string, and the string must
        /// still match any literal used elsewhere.
        /// </summary>
        public static class Workers
        {
            public const string UpdateProgression = nameof(UpdateProgression);
            public const string RestoreProgression = nameof(RestoreProgression);
            public const string ResetSubstitutions = nameof(ResetSubstitutions);
            public const string ResetUpdateSubstitutions = nameof(ResetUpdateSubstitutions);
            public const string WinLineAnimation = nameof(WinLineAnimation);
            public const string FastSpinWinLineAnimation = nameof(FastSpinWinLineAnimation);
            public const string MultiEngineTopTapesReplacer = nameof(MultiEngineTopTapesReplacer);
            public const string RestoreProgressionReplaceTopTapes = nameof(RestoreProgressionReplaceTopTapes);
        }
    }
}
