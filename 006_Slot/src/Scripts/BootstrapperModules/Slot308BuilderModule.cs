/*
 * Autofac registrations for sub-game 308, added on top of those inherited from
 * Slot205BuilderModule. Load runs the base registrations first, then adds popup modules,
 * configuration, game-logic components, animations, jackpot, background and sound parts. It
 * finishes with the state-machine controllers and the workers they wrap. Each controller pairs one
 * worker with the shared IStageHolder and a state name string. Most services live once per
 * lifetime scope, while popup controllers are externally owned and left for their callers to
 * dispose.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot308;
using TelmeRia.Slot.Slot.Slot308.Animations;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot308.Behavior;
using TelmeRia.Slot.Slot.Slot308.Bet;
using TelmeRia.Slot.Slot.Slot308.Config;
using TelmeRia.Slot.Slot.Slot308.Footer;
using TelmeRia.Slot.Slot.Slot308.Frames;
using TelmeRia.Slot.Slot.Slot308.Jackpot;
using TelmeRia.Slot.Slot.Slot308.Popups;
using TelmeRia.Slot.Slot.Slot308.Progress;
using TelmeRia.Slot.Slot.Slot308.Workers;
using TelmeRia.Shared;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using Monosyne.Slots.Core;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.BootstrapperModules {
    /// <summary>
    /// Inherits every Slot205 registration and then replaces or extends it for sub-game 308.
    /// </summary>
    public class Slot308BuilderModule: Slot205BuilderModule {

        /// <inheritdoc />
        protected override int SubGameId => 308;



        
        /// <summary>
        /// Runs base.Load before anything else, because Autofac's default resolution uses the last
        /// registration of a service. That order lets the As&lt;...&gt; registrations below take
        /// over base types such as FooterComponent or BaseGameLogicComponent.
        /// </summary>
        protected override void Load(ContainerBuilder builder) {
            base.Load(builder);

            // Paytable and start popups come first; their controllers and validator are registered
            // further down.
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            
            // The free-spin popup modules use the multiple-states variants for both the start and
            // the end popup.
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();

            builder.RegisterModule<JackpotPopupCommonModule>();
            // Each jackpot tier gets its own module instance, built from its tier name string.
            // Supporting another tier needs another line here.
            builder.RegisterModule(new JackpotPopupModule("mini"));
            builder.RegisterModule(new JackpotPopupModule("minor"));
            builder.RegisterModule(new JackpotPopupModule("major"));
            builder.RegisterModule(new JackpotPopupModule("mega"));
            // A single per-scope instance serves both as IGraphicsSlotParams and as its concrete
            // type, so both kinds of consumer share state.
            builder.RegisterType<Slot308SlotParams>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            // Loads the custom config for the slot id held in ICurrentSlotIdStorage at the time of
            // first resolution. The result is then cached for the rest of the lifetime scope.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot308Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            // The Animations and Progression sections are exposed as their own services so
            // consumers can depend on them directly. Both resolve the cached Slot308Config, so the
            // file loads only once per scope.
            builder.Register(c => c.Resolve<Slot308Config>().Animations).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot308Config>().Progression).InstancePerLifetimeScope();

            builder.RegisterType<NewGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            // The state-machine behavior is closed over the ReelNetAPI SpinResponse type.
            builder.RegisterType<Slot308StateMachineBehavior<Core.ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308TotalWinUpdater>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308WinAmountProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287FreeSpinsPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot308RegularAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            // The keyed parameter picks the IReelSoundModel registered under "FreeSpinsSounds" for
            // this constructor. If nothing is registered under that key, resolution fails.
            builder.RegisterType<Slot308FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"));
            // The scatter win-line provider instead takes the sound model keyed "RegularSounds".
            builder.RegisterType<Slot308ScatterWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"));

            builder.RegisterType<Slot308PopupManager>().InstancePerLifetimeScope();
            // ExternallyOwned with no lifetime set gives a new controller on every resolve, and
            // the container never disposes it.
            builder.RegisterType<Slot308FreeSpinsStartPopupController>().ExternallyOwned();
            builder.RegisterType<Slot308FreeSpinsEndPopupController>().ExternallyOwned();

            // The string "info_button" fills the constructor's string parameter, matched by type.
            builder.RegisterType<InfoTooltipComponent>().WithParameter(TypedParameter.From("info_button")).InstancePerLifetimeScope();
            builder.RegisterType<Slot308PaytablePopupController>().As<PaytablePopupController>().ExternallyOwned();

            // Start-popup validation reuses the Slot277 validator rather than a 308-specific one.
            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            builder.RegisterType<Slot308ProgressIndicatorController>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot308AverageBetComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308BetProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot308JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308JackpotPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308JackpotManager>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot308WheelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308FramesController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308AlchemistController>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot308IconsAnimationController>().InstancePerLifetimeScope();
            
            // Built by hand so the listener, the numeric argument and the three sound names are
            // passed positionally. Changing the constructor signature requires editing this
            // lambda.
            builder.Register(c => new Slot308BackgroundSoundComponent(c.Resolve<SlotStateListenerComponent>(), 0, "free_spins_bg", "reels_spin_1", "reels_spin_2")).InstancePerLifetimeScope();
            // Registered as IBackgroundController, so this replaces any earlier default for that
            // interface.
            builder.RegisterType<Slot308BackgroundController>().As<IBackgroundController>().InstancePerLifetimeScope();
            
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

            // Controllers are registered before workers, which is fine because Autofac resolves
            // the workers only when a controller is first built.
            RegisterStmControllers(builder);
            RegisterWorkers(builder);
        }


        /// <summary>
        /// All eight controllers are registered as IStateMachineStateController. Resolving
        /// IEnumerable&lt;IStateMachineStateController&gt; yields all of them, while a single
        /// resolve returns the last one, "EndOfFreeSpins". Each lambda resolves its worker and
        /// IStageHolder from the current scope.
        /// </summary>
        private void RegisterStmControllers(ContainerBuilder builder) {

            // Init worker bound to the "InitGame" state name.
            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308InitWorker>(),
                    c.Resolve<IStageHolder>(),
                    "InitGame"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308StopWorker>(),
                    c.Resolve<IStageHolder>(),
                    "Stop"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308FramesWorker>(),
                    c.Resolve<IStageHolder>(),
                    "Frames"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308ScatterWorker>(),
                    c.Resolve<IStageHolder>(),
                    "Scatter"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308WinLinesWorker>(),
                    c.Resolve<IStageHolder>(),
                    "WinLines"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            // Free spins are split across three controllers: start, recovery and end, each with
            // its own worker and state name.
            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308FreeSpinsStartWorker>(),
                    c.Resolve<IStageHolder>(),
                    "BeginFreeSpins"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308FreeSpinsRecoveryWorker>(),
                    c.Resolve<IStageHolder>(),
                    "FreeSpinRecovery"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot308FreeSpinsEndWorker>(),
                    c.Resolve<IStageHolder>(),
                    "EndOfFreeSpins"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
        }


        /// <summary>
        /// Each worker is per-scope, so the controller and any other consumer in the same scope
        /// share one worker instance. Adding a state needs both a worker registration here and a
        /// controller in RegisterStmControllers.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder) {
            builder.RegisterType<Slot308InitWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308StopWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308FramesWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308ScatterWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308WinLinesWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308FreeSpinsStartWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308FreeSpinsRecoveryWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot308FreeSpinsEndWorker>().InstancePerLifetimeScope();
        }
    }
}
