/*
 * Registers with Autofac the game-specific services for one slot game, on top of the base dynamic
 * game-state-machine module. It loads a Slot307Config for the current slot id and hands out its
 * sections (Jackpot, SuperFreeSpins, AverageBetConfig, Progress, MiniGame, CashIcons) as separate
 * services. Workers are registered under string names and then attached to the state machine in
 * one of two ways. A WorkerStateMachineController pairs a worker with a state name. A
 * WorkerTransitionController pairs a worker with a from/to TransitionIndex. The state strings
 * passed here must match the state names the state machine uses, or the worker is attached to
 * nothing.
 */
using Autofac;
using Autofac.Core;
using Autofac.Features.Decorators;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot261.Animations;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Slot.Slot.Slot307;
using TelmeRia.Slot.Slot.Slot307.AverageBet;
using TelmeRia.Slot.Slot.Slot307.CashIcons;
using TelmeRia.Slot.Slot.Slot307.Configs;
using TelmeRia.Slot.Slot.Slot307.Footer;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot307.Minigame;
using TelmeRia.Slot.Slot.Slot307.Minigame.Popup;
using TelmeRia.Slot.Slot.Slot307.Paytable;
using TelmeRia.Slot.Slot.Slot307.Progress;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot307.StateMachine;
using TelmeRia.Slot.Slot.Slot307.Animations;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Slot.Slot277.StartPopup;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module whose Load adds to the registrations made by
    /// DynamicGameStateMachineBuilderModule; the private helper methods further down only add to
    /// the same builder.
    /// </summary>
    public class Slot307BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Names under which the spin-stop workers are registered as IWorker. Being protected, they
        /// are visible to derived modules, which can resolve or re-register workers under the same
        /// keys.
        /// </summary>
        protected const string RegularAnimation = "RegularAnimation";
        protected const string ScatterAnimation = "ScatterAnimation";
        protected const string FreeSpinAnimation = "FreeSpinAnimation";

        /// <summary>
        /// Registration names for workers. InitGame, MiniGame, BeginSuperFreeSpins and
        /// ImmediatelyStop also serve as state names. EndFreeSpins and UpdateCounter are attached
        /// to states with different names ("EndOfFreeSpins", "MakeRequest"), so renaming a constant
        /// does not rename those states.
        /// </summary>
        private const string BeginFreeSpins = "BeginFreeSpins";
        private const string BeginSuperFreeSpins = "BeginSuperFreeSpins";
        private const string EndFreeSpins = "EndFreeSpins";
        private const string ImmediatelyStop = "ImmediatelyStop";
        private const string InitGame = "InitGame";
        private const string MiniGame = "MiniGame";
        private const string UpdateCounter = "UpdateCounter";

        /// <summary>
        /// base.Load runs first. When this method registers a service that the base also registers,
        /// Autofac treats the later registration, this one, as the default for single resolution.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterType<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterModule<Slot307JackpotModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();

            // Three registrations share IStateMachineBehavior. Resolving
            // IEnumerable<IStateMachineBehavior> yields all three in this order, while resolving a
            // single IStateMachineBehavior yields the last one, Slot307StateMachineBehavior.
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Attaches the worker registered under the name "Popup_TriggerFreeSpins_ShowPopup" to
            // the state "Scatter". That name is looked up only when the controller is activated,
            // so resolution fails if no IWorker carries it. The TypedParameter fills the
            // constructor parameter of type string.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"))
                .WithParameter(new TypedParameter(typeof(string), "Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Loads the config once per lifetime scope, keyed by the current slot id. Every
            // section registration below reads from this single instance within a scope.
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot307Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // Resolving the Jackpot section as itself, as IJackpotMappingConfig or as
            // IJackpotConfig gives the same object within a scope.
            builder.Register(c => c.Resolve<Slot307Config>().Jackpot)
                .AsSelf()
                .As<IJackpotMappingConfig>()
                .As<IJackpotConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot307Config>().SuperFreeSpins)
                .InstancePerLifetimeScope();

            // ExternallyOwned means the container never disposes these controllers. With no
            // lifetime set, each resolve creates a new instance, which the caller must clean up.
            builder.RegisterType<DynamicPaytablePopupController<Slot307PaytablePopup>>()
                .As<PaytablePopupController>()
                .ExternallyOwned();

            // Wraps every resolved IFreeSpinStartPopupController in the decorator. Autofac applies
            // decorators no matter where the inner registration was made, including inside the
            // free-spin popup modules above.
            builder.RegisterDecorator<Slot307StartPopupFreeSpinsControllerDecorator, IFreeSpinStartPopupController>();

            // Registered after the free-spin popup modules. If those modules also register
            // IFreeSpinEndPopupController, this registration is the default.
            builder.RegisterType<Slot307FreeSpinsEndController>()
                .As<IFreeSpinEndPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot307FreeSpinsEndPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot307ScatterResponseHandler>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307SuperFreeSpinsStartPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot307MiniGamePopupController>()
                .ExternallyOwned();

            // The mini-game worker is registered by name only. It takes part in the state machine
            // solely through the controller below, which binds it to the state "MiniGame".
            builder
                .RegisterType<Slot307StartMiniGameWorker>()
                .Named<IWorker>(MiniGame)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(MiniGame))
                .WithParameter(new TypedParameter(typeof(string), MiniGame))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // The start-popup validator is shared with the Slot277 game rather than being
            // game-specific.
            builder.RegisterType<Slot277StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307ShowStartSlotController>()
                .As<IStartSlotPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307StartSlotPopupComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307JackpotPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot307JackpotPopupManager>()
                .As<ISlot307JackpotPopupManager>()
                .InstancePerLifetimeScope();

            // The lambda's parameter is the component context, not a config. A new params object,
            // with its footer type set to ExtendedFreeSpinsCounter, is built once per scope.
            builder.Register(config => new SeparatedResourceSlotParams()
            {
                FooterType = FooterType.ExtendedFreeSpinsCounter
            })
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();


            builder.RegisterType<Slot307ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307JackpotTooltipComponent>()
                .InstancePerLifetimeScope();

            // Common
            builder.RegisterType<FeatureBetMultiplierDataProvider>()
               .As<IMultiplierDataProvider>()
               .InstancePerLifetimeScope();

            builder.RegisterType<Slot307FeatureBetComponent>()
            .InstancePerLifetimeScope();

            // One Slot221BetManager per scope serves requests for itself, for
            // FeatureBetFeatureManager and for GameFeatureManager. Feature-bet state read through
            // any of the three is therefore the same.
            builder.RegisterType<Slot221BetManager>()
                .AsSelf()
                .As<FeatureBetFeatureManager>()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();


            builder.RegisterType<StartSlotPopupComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ConditionalRandomSlotSoundComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<RightIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // The TypedParameter supplies true to whichever constructor parameter of
            // ReelEngineComponent has type bool.
            builder.RegisterType<ReelEngineComponent>()
                .WithParameter(new TypedParameter(typeof(bool), true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AdditionalFreeSpinsBgComponent>()
                .InstancePerLifetimeScope();

            // Built by hand so the literal sound names can be passed alongside three services
            // resolved from the same scope. The first string and the two-element array are passed
            // exactly as written.
            builder.Register(c => new Slot307SpinsSoundComponent(
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IConditionProvider>(),
                    c.Resolve<SlotStateListenerComponent>(),
                    "reels_spin_1",
                    new[] { "free_spins_bg", "superfree_spins_bg" }
                ))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            // The helpers add further IStateMachineStateController and ITransitionController
            // registrations. Multiple registrations of these services accumulate, so a collection
            // resolve sees all of them in registration order.
            RegisterAverageBet(builder);
            RegisterCashComponent(builder);
            RegisterAnimation(builder);
            RegisterFreeSpinsCountController(builder);
            RegisterProgress(builder);
            
            // Reuses the Slot221 feature-bet popup controller, closed over the Slot221 popup type.
            // It is externally owned and created anew on each resolve.
            builder.RegisterType<Slot221FeatureBetPopupController<Slot221FeatureBetPopup>>()
                .ExternallyOwned();
        }
        
        /// <summary>
        /// Wires the average-bet feature. The controller other code resolves is the conditional
        /// decorator, not Slot307AverageBetController directly.
        /// </summary>
        private void RegisterAverageBet(ContainerBuilder builder)
        {
            builder.RegisterType<FreeSpinsActivityEngineDetector>()
                .As<IActivityFreeSpinsDetector>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307AverageBetController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot307AverageBetDataProvider>()
                .As<IAverageBetDataProvider>()
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot307Config>().AverageBetConfig)
                .InstancePerLifetimeScope();

            // The decorator wraps the per-scope Slot307AverageBetController, and the
            // "IsSuperFreeSpinsMode" condition is looked up by name once, when the decorator is
            // built. An unknown condition name therefore surfaces on first resolve of
            // IAverageBetController.
            builder.Register(c => new ConditionalAverageBetControllerDecorator(
                    c.Resolve<Slot307AverageBetController>(),
                    c.Resolve<IConditionProvider>().GetCondition<ICondition>("IsSuperFreeSpinsMode")
                ))
                .As<IAverageBetController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the progress and mini-game config sections and the progress services. It also
        /// attaches the start-slot worker to the state named by InitGame, the same name used as the
        /// source state of the free-spin recovery transition.
        /// </summary>
        private void RegisterProgress(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot307Config>().Progress)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot307Config>().MiniGame)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307ProgressDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307ProgressController>()
                .As<ISlot307ProgressController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot307StartSlotWorker>()
                .Named<IWorker>(InitGame)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(InitGame))
                .WithParameter(new TypedParameter(typeof(string), InitGame))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The CashIcons section is exposed only through ISlot307CashIconsConfig. The icons value
        /// provider is the component handed out for ICashIconsController.
        /// </summary>
        private void RegisterCashComponent(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot307Config>().CashIcons)
                .As<ISlot307CashIconsConfig>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot307CashIconsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307IconsValueProvider>()
                .As<ICashIconsController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the win-line action providers and the workers run on three transitions:
        /// RegularSpin→Idle, Stop→FreeSpin and Stop→Scatter. Each transition is identified by
        /// TransitionIndex.FromType with its transition type and its from/to state names.
        /// </summary>
        private void RegisterAnimation(ContainerBuilder builder)
        {
            // Both action providers share the ISlotActionProvider<WinLineActionType> service. Each
            // receives the IReelSoundModel registered under the key "RegularSounds", so a
            // collection resolve returns two providers.
            builder.RegisterType<Slot307RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot261AutoSpinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot307RegularSpinStopWorker>()
                .Named<IWorker>(RegularAnimation)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(RegularAnimation))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();

            // The free-spin stop worker receives the "FreeSpinsSounds" sound model instead of the
            // regular one.
            builder.RegisterType<Slot307FreeSpinStopWorker>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .Named<IWorker>(FreeSpinAnimation)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(FreeSpinAnimation))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            // The same worker type is registered a second time under another name. Sharing is per
            // registration, so the RegularAnimation and ScatterAnimation workers are two separate
            // instances within one scope.
            builder.RegisterType<Slot307RegularSpinStopWorker>()
                .Named<IWorker>(ScatterAnimation)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ScatterAnimation))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the free-spin lifecycle: begin, super begin, end, counter update and immediate
        /// stop. Each worker is bound to its state or transition by name.
        /// </summary>
        private void RegisterFreeSpinsCountController(ContainerBuilder builder)
        {

            builder.RegisterType<Slot307StartSuperFreeSpinsWorker>()
                .Named<IWorker>(BeginSuperFreeSpins)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot307BeginFreeSpinsWorker>()
                .Named<IWorker>(BeginFreeSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307EndFreeSpinsWorker>()
                .Named<IWorker>(EndFreeSpins)
                .InstancePerLifetimeScope();
            
            // The BeginFreeSpins worker is bound to two transitions: this one, Scatter→FreeSpin,
            // and the InitGame→FreeSpinRecovery one below. Because the worker is registered once
            // per scope, both controllers share the same worker instance.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(BeginFreeSpins))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();

            // Uses a different controller type from the other transition bindings, but follows the
            // same worker-plus-TransitionIndex parameter pattern.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(BeginFreeSpins))
                   .WithParameter(TypedParameter.From(
                       TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>(InitGame, "FreeSpinRecovery")))
                   .InstancePerLifetimeScope();

            // The EndFreeSpins worker runs in the state "EndOfFreeSpins", whose name differs from
            // the worker's registration name.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(EndFreeSpins))
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(BeginSuperFreeSpins))
                .WithParameter(new TypedParameter(typeof(string), BeginSuperFreeSpins))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307ImmediatelyStopProvider>()
                .As<IImmediatelyStopProvider>()
                .InstancePerLifetimeScope();

            // The counter-update worker is attached below to the state "MakeRequest", not to a
            // state named UpdateCounter.
            builder.RegisterType<Slot307UpdateCounterWorker>()
                .Named<IWorker>(UpdateCounter)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(UpdateCounter))
                .WithParameter(new TypedParameter(typeof(string), "MakeRequest"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // The ImmediatelyStop name serves both as this worker's key and as the source state of
            // the ImmediatelyStop→Stop transition below.
            builder.RegisterType<Slot307ImmediatelyStopWorker>()
                .Named<IWorker>(ImmediatelyStop)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ImmediatelyStop))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<ImmediatelyStopToStop<SpinResponse>>(ImmediatelyStop, "Stop")))
                .InstancePerLifetimeScope();

            // The free-spin counter controller and its object provider are reused from the Slot286
            // game. A Slot307-specific counter controller is registered next to them for the super
            // free spins.
            builder.RegisterType<Slot286FreeSpinsCounterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot286FreeSpinsCounterObjectProvider>()
                .As<IFreeSpinsCounterObjectProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot307SuperFreeSpinsCounterController>()
                .InstancePerLifetimeScope();
        }
    }
}
