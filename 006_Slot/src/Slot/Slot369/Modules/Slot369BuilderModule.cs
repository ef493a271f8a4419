/*
 * Registers, with Autofac, the services that build one slot game: its feature modules, footer,
 * animation and sound components, network route and response providers, configuration sections and
 * the workers that drive its state machine. One custom configuration object is loaded per lifetime
 * scope, and its sections are exposed as their own services. Named workers are combined into
 * composite workers. Those composites are then attached to state machine transitions and states
 * through many separate ITransitionController and IStateMachineStateController registrations,
 * which consumers receive together as a collection. Registration order matters only where a single
 * service has several registrations.
 */
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.ExtraWin.Worker;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot369.Api.Configurations;
using TelmeRia.Slot.Slot.Slot369.Api.Providers;
using TelmeRia.Slot.Slot.Slot369.Api.Providers.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers;
using TelmeRia.Slot.Slot.Slot369.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Providers.Respins;
using TelmeRia.Slot.Slot.Slot369.StateMachine;
using TelmeRia.Slot.Slot.Slot369.Wheel;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot369.Modules
{
    public class Slot369BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The base registrations are added first. For any service registered again below,
            // Autofac returns the last registration when one instance is resolved, so the
            // registrations here take precedence over base defaults for that service.
            base.Load(builder);

            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot369MaasModule>();

            builder.RegisterModule<PaytableModule>();
            // ExternallyOwned means Autofac will not dispose this controller when its lifetime
            // scope ends. Whoever resolves it is responsible for its cleanup.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>()
                .ExternallyOwned();

            builder.RegisterModule<Slot369FastSpinModule>();
            builder.RegisterModule<Slot369AnticipationModule>();
            builder.RegisterModule<Slot369JackpotModule>();
            builder.RegisterModule<Slot369WheelModule>();
            builder.RegisterModule<Slot369FreeSpinsModule>();
            // This module is created by hand so that it can receive its closing-structure
            // argument. RegisterModule<T>() could only build it through a parameterless
            // constructor.
            builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.DelayedClosingNoDynamicClose));
            builder.RegisterType<Slot278StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Footer.Slot369FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Footer.Slot369FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot366.Features.Slot366AutoSpinAnimationComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            // TypedParameter.From("windmill_holder") fills the component's string constructor
            // parameter by matching on type. The same value is passed to the four scale animation
            // components registered here.
            builder.RegisterType<Actions.Scale.Animations.ScaleRegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("windmill_holder"));

            builder.RegisterType<Actions.Scale.Animations.ScaleFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("windmill_holder"));

            builder.RegisterType<Actions.Scale.Animations.ScaleScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("windmill_holder"));

            builder.RegisterType<Actions.Scale.Animations.ScaleBonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("windmill_holder"));

            // The string parameter is supplied the same way, so the tooltip component receives
            // "tooltip_btn" without a separate registration for that string.
            builder.RegisterType<InfoTooltipComponent>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("tooltip_btn"));

            builder.RegisterType<RightIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Components.SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();

            builder.RegisterType<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();

            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ConditionalWelcomeSoundComponent>()
                .InstancePerLifetimeScope();

            // Delegate registrations read LandedIcons from the per-scope landing config at resolve
            // time. Each component therefore sees the config loaded for the current scope's slot
            // id.
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot369LandingConfig>().LandedIcons, "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // The same LandedIcons value is resolved twice and passed as both constructor
            // arguments.
            builder.Register(c => new DefaultIconsDrawOrderComponent(c.Resolve<Slot369LandingConfig>().LandedIcons, c.Resolve<Slot369LandingConfig>().LandedIcons))
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot369CustomBackgroundComponent(c.Resolve<Slot369CharcaterController>(), c.Resolve<IEventAggregator>(), "bg_sides", "bg_0", "bg_1", "respin"))
                .As<CustomBackgroundComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot369AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin_1"))
                .As<AlternativeAutoSpinsSoundComponent>()
                .InstancePerLifetimeScope();

            // This is the first of three landing animators that differ only in their constructor
            // arguments. Each one is exposed as both ILandingAnimator and
            // BaseLandingAnimationComponent. Within a scope, both service types return the same
            // instance from one registration. Resolving a collection of ILandingAnimator yields
            // all three.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(false, 3, new[] { 1, 1, 1, 1, 1 }, new[] { 14 }))
                .As<ILandingAnimator>()
                .As<BaseLandingAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(false, 6, new[] { 3, 3, 3, 3, 3 }, new[] { 1 }))
                .As<ILandingAnimator>()
                .As<BaseLandingAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(false, 3, new[] { 3, 3, 3, 3, 3 }, new[] { 1 }))
                .As<ILandingAnimator>()
                .As<BaseLandingAnimationComponent>()
                .InstancePerLifetimeScope();

            // The reel engine is re-exposed as IUpdatable. Because of SingleInstance, the lambda
            // runs once and its result is shared by every lifetime scope rather than being
            // re-resolved per scope.
            builder.Register(c => c.Resolve<IReelEngine>())
                .As<IUpdatable>()
                .SingleInstance();

            // The registrar and the four start-game and spin providers below are per scope. Each
            // game scope therefore gets its own provider instances, shared by everything that
            // resolves them inside that scope.
            builder.RegisterType<Slot369MaasProviderRegistrar>()
                .As<IProviderRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot369StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot369StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot369MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot369MaasSpinRouteProvider>().InstancePerLifetimeScope();

            // The state machine behavior is closed over SpinResponse. The same response type
            // parameterises the transition types used further down.
            builder.RegisterType<Slot369SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot369ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot369MaasFreeSpinsRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot369MaasReSpinsRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot369CharcaterController>().InstancePerLifetimeScope();

            // Unlike most registrations here, the request DTO configuration is SingleInstance: one
            // object is shared across all scopes for the container's lifetime.
            builder.RegisterType<Slot369MaasRequestDtoConfiguration>()
                .As<IMaasRequestDtoConfiguration>()
                .SingleInstance();

            builder.RegisterType<Slot369SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // The slot id is read from ICurrentSlotIdStorage when a scope first resolves
            // Slot369Config. The loaded config is then cached for that scope, so a later change to
            // the stored id does not affect the scope's existing config.
            builder.Register(c =>
                {
                    var configManager = c.Resolve<ISlotConfigManager>();
                    var slotId = c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId;
                    return configManager.LoadCustomConfig<Slot369Config>(slotId);
                })
                .InstancePerLifetimeScope();

            // Each section registration resolves the per-scope Slot369Config and returns one of
            // its fields. Consumers can depend on a section type directly, and all sections in a
            // scope come from the same loaded config object.
            builder.Register(c => c.Resolve<Slot369Config>().reSpinConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot369Config>().jackpotConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot369Config>().wheelConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot369Config>().LandingCofig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot369Config>().framesConfig).InstancePerLifetimeScope();

            // AsSelf plus As<IAnticipationConfig> makes one registration answer both service
            // types. Within a scope they return the same section instance.
            builder.Register(c => c.Resolve<Slot369Config>().anticipationConfig)
                .AsSelf()
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();

            // The calculator config is a nested field of the anticipation section, registered so
            // it can be injected on its own.
            builder.Register(c => c.Resolve<Slot369Config>().anticipationConfig.CalculatorConfig).InstancePerLifetimeScope();

            builder.RegisterType<ExtraWinWorker>().InstancePerLifetimeScope();
            // This type registration is separate from the FREE_STOP_ANIMATION composite below.
            // That composite constructs its own Slot369FreeSpinsStopWorker instead of resolving
            // this one.
            builder.RegisterType<Slot369FreeSpinsStopWorker>().InstancePerLifetimeScope();

            // Array order sets the order for the sequence composite: the footer busy worker first,
            // then the extra-win worker, then the footer idle worker. The two footer workers are
            // looked up by name when this lambda runs.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                    c.Resolve<ExtraWinWorker>(),
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
                }))
                .Named<IWorker>("POPUP_EXTRA_WIN_PROCESS_WIN")
                .InstancePerLifetimeScope();

            // ResolvedParameter.ForKeyed supplies the worker's IReelSoundModel parameter from the
            // registration keyed "RegularSounds". The two regular workers and two fast-spin
            // workers below receive it the same way.
            builder.RegisterType<Slot369RegularStartWorker>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot369FastSpinStartWorker>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // The regular and fast-spin start workers run under one parallel composite, each
            // wrapped with its own condition key. Both wrappers share the scope's
            // IConditionProvider. The composite is exposed only under the name
            // REGULAR_START_ANIMATION.
            builder.Register(c => new CompositeParallelWorker(new IWorker[]
                {
                    new SingleConditionalWorker(c.Resolve<Slot369RegularStartWorker>(), c.Resolve<IConditionProvider>(), Slot369ConditionConstants.IS_NOT_FAST_SPINS),
                    new SingleConditionalWorker(c.Resolve<Slot369FastSpinStartWorker>(), c.Resolve<IConditionProvider>(), Slot369ConditionConstants.IS_FAST_SPINS)
                }))
                .Named<IWorker>("REGULAR_START_ANIMATION")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot369RegularStopWorker>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot369FastSpinStopWorker>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // This stop composite mirrors the start composite, pairing the regular and fast-spin
            // stop workers with the same two condition keys.
            builder.Register(c => new CompositeParallelWorker(new IWorker[]
                {
                    new SingleConditionalWorker(c.Resolve<Slot369RegularStopWorker>(), c.Resolve<IConditionProvider>(), Slot369ConditionConstants.IS_NOT_FAST_SPINS),
                    new SingleConditionalWorker(c.Resolve<Slot369FastSpinStopWorker>(), c.Resolve<IConditionProvider>(), Slot369ConditionConstants.IS_FAST_SPINS)
                }))
                .Named<IWorker>("REGULAR_STOP_ANIMATION")
                .InstancePerLifetimeScope();

            // The free-spins stop worker is built by hand so that it receives the
            // "FreeSpinsSounds" sound model instead of "RegularSounds". Resolving
            // IList<ILandingAnimator> hands it every ILandingAnimator registration, including the
            // three registered above. It runs in parallel with the character anticipation worker.
            builder.Register(c => new CompositeParallelWorker(new IWorker[]
                {
                    new Slot369FreeSpinsStopWorker(
                        c.Resolve<IFramePulse>(),
                        c.Resolve<IList<ILandingAnimator>>(),
                        c.Resolve<IReelEngine>(),
                        c.Resolve<IResponseProvider<SpinResponse>>(),
                        c.Resolve<ISlotStateProvider>(),
                        c.ResolveNamed<IReelSoundModel>("FreeSpinsSounds")),
                    c.Resolve<Slot369CharacterAnticipateFreeSpinsWorker>()
                }))
                .Named<IWorker>("FREE_STOP_ANIMATION")
                .InstancePerLifetimeScope();

            // SCATTER_STOP_ANIMATION reuses the REGULAR_STOP_ANIMATION and FREE_STOP_ANIMATION
            // composites by name. Because those composites are per scope, these are the same
            // instances that the stop transitions below use, now gated by the base-game-scatter
            // and retrigger condition keys.
            builder.Register(c => new CompositeParallelWorker(new IWorker[]
                {
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("REGULAR_STOP_ANIMATION"), c.Resolve<IConditionProvider>(), Slot369ConditionConstants.IS_BASE_GAME_SCATTER),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("FREE_STOP_ANIMATION"), c.Resolve<IConditionProvider>(), Slot369ConditionConstants.IS_FREE_SPINS_RETRIGGER)
                }))
                .Named<IWorker>("SCATTER_STOP_ANIMATION")
                .InstancePerLifetimeScope();

            // Each WorkerTransitionController registration pairs one named worker with a
            // TransitionIndex built from a transition type and its source and target state names.
            // All of them are registered as ITransitionController, so consumers resolve them as a
            // collection; a single resolve would return only the last one.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("REGULAR_START_ANIMATION"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The free-spin and regular-spin stop transitions share the "MakeRequest" to "Stop"
            // state pair and are distinguished by their transition types.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FREE_STOP_ANIMATION"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("REGULAR_STOP_ANIMATION"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The scatter stop transition uses the same state pair as the two before it, told
            // apart by MakeRequestToStopScatter, and runs the SCATTER_STOP_ANIMATION composite.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SCATTER_STOP_ANIMATION"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The win-line worker is named rather than typed, so it can only be injected through
            // ResolveNamed or ResolvedParameter.ForNamed. Its sound model comes from the
            // "RegularSounds" key.
            builder.RegisterType<Slot369WheelTriggerLinesAnimationsWorker>()
                .Named<IWorker>("WHEEL_TRIGGER_WINLINE_ANIMATION")
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // The "Stop" to "Wheel" and "Stop" to "Scatter" transitions both take the
            // WHEEL_TRIGGER_WINLINE_ANIMATION worker. Since that worker is per scope, both
            // controllers in a scope hold the same worker instance.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("WHEEL_TRIGGER_WINLINE_ANIMATION"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("Stop", "Wheel")));

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("WHEEL_TRIGGER_WINLINE_ANIMATION"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")));

            // Each WorkerStateMachineController ties a named worker to a state name. The worker
            // names are resolved when the controller is built, not at registration, so
            // PROCESS_WHEEL_GAME can be registered further down.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("PROCESS_WHEEL_GAME"))
                .WithParameter(TypedParameter.From("Wheel"))
                .InstancePerLifetimeScope();

            // UPDATE_FRAMES_FS is looked up only by name when this controller is resolved for the
            // "FreeSpinFrames" state.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("UPDATE_FRAMES_FS"))
                .WithParameter(TypedParameter.From("FreeSpinFrames"))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("RECOVER_FREE_SPIN_FRAMES"))
                .WithParameter(TypedParameter.From("FreeSpinRecovery"))
                .InstancePerLifetimeScope();

            // This is the named registration consumed by the "Wheel" state controller above. The
            // frame recovery worker that follows feeds the "FreeSpinRecovery" state in the same
            // way.
            builder.RegisterType<Slot369WheelGameProcessWorker>()
                .Named<IWorker>("PROCESS_WHEEL_GAME")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot369FrameRecoveryWorker>()
                .Named<IWorker>("RECOVER_FREE_SPIN_FRAMES")
                .InstancePerLifetimeScope();

            // The start-game data component and the error handler are plain per-scope types with
            // no extra parameters. Each scope creates one instance of each on first resolve.
            builder.RegisterType<Slot369UpdateStartGameDataComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot370ErrorHandler>().InstancePerLifetimeScope();
        }
    }
}
