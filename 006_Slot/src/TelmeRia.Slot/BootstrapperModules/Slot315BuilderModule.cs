/*
 * Autofac module that builds the container for slot 315 by layering its own registrations over the
 * multi-engine base module. It loads the slot's custom config once per lifetime scope and exposes
 * its sections as separate services for the components that need them. Many registrations use
 * As<...> so that base component types resolve to slot-specific or shared implementations. Two
 * popup-manager implementations are kept apart by name and handed to specific consumers. Each
 * state-machine controller is paired with a worker through a shared string key, so the controller
 * list and the worker list must stay in step.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.FreeSpins;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot308.Footer;
using TelmeRia.Slot.Slot.Slot315.Behavior;
using TelmeRia.Slot.Slot.Slot315.Animations;
using TelmeRia.Slot.Slot.Slot315.Config;
using TelmeRia.Slot.Slot.Slot315.Popups;
using TelmeRia.Slot.Slot.Slot315.Response;
using TelmeRia.Slot.Slot.Slot315.ScatterGame;
using TelmeRia.Slot.Slot.Slot315.Panels;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot315.Workers;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot315;
using TelmeRia.Slot.Slot.Slot315.ExtendedReel;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Registered as an Autofac module; all of its work happens in Load when the module is added to
    /// a ContainerBuilder.
    /// </summary>
    public class Slot315BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Keys for the two named IMachineOpenPopupManager registrations; nameof makes each value
        /// equal to its identifier, so "WithBAQ" and "WithoutBAQ".
        /// </summary>
        private const string WithBAQ    = nameof(WithBAQ);
        private const string WithoutBAQ = nameof(WithoutBAQ);

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that, wherever the base module registers the same services, the
            // registrations below become the defaults, because Autofac resolves the last
            // registration of a service.
            base.Load(builder);

            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();

            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

            // The slot id is read when GameInfo is first resolved in a scope, not when the module
            // loads.
            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();

            // Slot params take the Engines section from the same scoped config instance that the
            // registrations below use.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot315SlotParams(c.Resolve<Slot315Config>().Engines)))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // The config is loaded lazily on first resolve and then cached per scope, so the
            // section registrations that follow all read from one loaded object within that scope.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot315Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot315Config>().ExtendedReel)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot315Config>().Engines)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot315Config>().Icons)
                .InstancePerLifetimeScope();

            // The behavior is closed over SpinResponse and exposed only as IStateMachineBehavior,
            // so consumers must depend on the interface.
            builder.RegisterType<Slot315StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Footer pieces are borrowed from slots 308 and 253; anything resolving the base
            // footer types receives these.
            builder.RegisterType<Slot308FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot253FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // Draw order is fixed from the icon config's order list at construction; later config
            // changes in the same scope are not picked up.
            builder.Register(c => new UpperOrderedMultiEngineIconsDrawOrderComponent(c.Resolve<Slot315IconsConfig>().IconsOrderList))
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>()
                .As<LineRendererComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot315GameLogicComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot315SpinResponseModifier>()
                .As<ISpinResponseModifier>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot315ExtendedReelsDataProvider>()
                .InstancePerLifetimeScope();

            // Named-only registrations are not available as a plain IMachineOpenPopupManager, so
            // each consumer must request one by name.
            builder.RegisterType<MachineOpenPopupManager>()
                .Named<IMachineOpenPopupManager>(WithBAQ)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot315MachinePopupManager>()
                .Named<IMachineOpenPopupManager>(WithoutBAQ)
                .InstancePerLifetimeScope();

            // ResolvedParameter fills Slot315PopupManager's IMachineOpenPopupManager constructor
            // parameter with the WithBAQ instance. The mini-game worker further down receives the
            // WithoutBAQ one instead.
            builder.RegisterType<Slot315PopupManager>()
                .WithParameter(ResolvedParameter.ForNamed<IMachineOpenPopupManager>(WithBAQ))
                .InstancePerLifetimeScope();

            // With no lifetime scope set, these use Autofac's default of a new instance per
            // resolve. Because they are ExternallyOwned, the container never disposes them, and
            // whoever resolves them owns their disposal.
            builder.RegisterType<Slot315FreeSpinsCountPopupController>().ExternallyOwned();
            builder.RegisterType<Slot315FreeSpinsStartPopupController>().ExternallyOwned();
            builder.RegisterType<Slot315FreeSpinsReTriggerPopupController>().ExternallyOwned();
            builder.RegisterType<Slot315FreeSpinsEndPopupController>().ExternallyOwned();

            builder.RegisterType<Slot315RegularAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot315ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot315FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot315ScatterGamePopupController>().ExternallyOwned();
            builder.RegisterType<Slot315ScatterGamePopupDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot315ScatterGameDataProvider>().InstancePerLifetimeScope();
            // The scatter-game requester is reused from slot 277 and shares the scope with the
            // slot 315 scatter providers.
            builder.RegisterType<Slot277ScatterGameRequestor>().InstancePerLifetimeScope();

            builder.RegisterType<Slot315CoinsWinPopupController>().ExternallyOwned();

            builder.RegisterType<Slot315LineAnimationController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot315WinLinesAdapter>().InstancePerLifetimeScope();

            builder.RegisterType<Slot315ViewReelsUpdater>().InstancePerLifetimeScope();
   
            // The respin panel role is filled by the slot 253 free-spins panel controller.
            builder.RegisterType<Slot253FreeSpinsPanelController>().As<IRespinPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot315MultiplierPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot315MultiplierPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot315FreeSpinsPanelComponent>().InstancePerLifetimeScope();

            // TypedParameter.From(3) supplies the int 3 to the constructor's int parameter. All
            // other parameters come from the container.
            builder.RegisterType<MultiEngineTouchAreaPlaceholderTemplateProvider>()
                .As<ITouchAreaPlaceholderTemplateProvider>()
                .WithParameter(TypedParameter.From(3))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot315ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            builder.RegisterType<Slot315BackgroundController>().As<IBackgroundController>().InstancePerLifetimeScope();

            // A lambda is used because the constructor mixes a resolved listener with literal
            // values that the container cannot supply. The arguments are positional, so their
            // order must match the constructor.
            builder.Register(c => new Slot308BackgroundSoundComponent(
                    c.Resolve<SlotStateListenerComponent>(),
                    0,
                    "free_spins_bg",
                    "reels_spin_1",
                    "free_spins_bg"
                ))
                .InstancePerLifetimeScope();

            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            // Controllers are registered before workers, which is fine because named workers are
            // looked up only when a controller is resolved.
            RegisterStmControllers(builder);
            RegisterWorkers(builder);
        }

        /// <summary>
        /// Each controller takes the worker registered under the same key, plus that key as its
        /// string parameter. A key with no matching worker makes resolution of that controller
        /// fail.
        /// </summary>
        private void RegisterStmControllers(ContainerBuilder builder)
        {
            // All seven share the service IStateMachineStateController. Resolving IEnumerable of
            // it yields every one, while a single resolve returns the last registered,
            // EndOfFreeSpins.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("InitGame"))
                .WithParameter(new TypedParameter(typeof(string), "InitGame"))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Scatter"))
                .WithParameter(new TypedParameter(typeof(string), "Scatter"))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ScatterMiniGame"))
                .WithParameter(new TypedParameter(typeof(string), "ScatterMiniGame"))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Jackpot"))
                .WithParameter(new TypedParameter(typeof(string), "Jackpot"))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("BeginFreeSpins"))
                .WithParameter(new TypedParameter(typeof(string), "BeginFreeSpins"))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinRecovery"))
                .WithParameter(new TypedParameter(typeof(string), "FreeSpinRecovery"))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndOfFreeSpins"))
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Names here must match the keys in RegisterStmControllers exactly. Because each worker is
        /// scoped, its controller and any other consumer of the same name share one instance per
        /// scope.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot315InitWorker>()
                .Named<IWorker>("InitGame")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot315ScatterWorker>()
                .Named<IWorker>("Scatter")
                .InstancePerLifetimeScope();
            // This worker gets the WithoutBAQ popup manager, unlike Slot315PopupManager, which
            // gets the WithBAQ one.
            builder.RegisterType<Slot315MiniGameWorker>()
                .Named<IWorker>("ScatterMiniGame")
                .WithParameter(ResolvedParameter.ForNamed<IMachineOpenPopupManager>(WithoutBAQ))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot315CoinsWinWorker>()
                .Named<IWorker>("Jackpot")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot315FreeSpinsStartWorker>()
                .Named<IWorker>("BeginFreeSpins")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot315FreeSpinsRecoveryWorker>()
                .Named<IWorker>("FreeSpinRecovery")
                .InstancePerLifetimeScope();
            // Registered under the key that the last controller uses, so it backs the controller
            // returned by a single resolve.
            builder.RegisterType<Slot315FreeSpinsEndWorker>()
                .Named<IWorker>("EndOfFreeSpins")
                .InstancePerLifetimeScope();
        }
    }

}
