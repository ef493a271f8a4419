/*
 * Wires the Slot280 free-spins feature into the game state machine with Autofac. Load registers
 * the shared free-spins popup modules, four Slot280 popup controllers and
 * Slot280FreeSpinsController as IFreeSpinsController. It then calls RegisterWorkers, which pairs
 * each named worker with a controller. Each controller receives its worker through
 * ResolvedParameter.ForNamed, plus either a TransitionIndex (for ITransitionController) or the
 * worker name string (for IStateMachineStateController). Several controllers share one service
 * type, so consumers see them as a collection, and each registration keeps its own parameters.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.Popups.EndFreeSpins;
using TelmeRia.Slot.Slot.Slot280.Popups.RetriggerFreeSpins;
using TelmeRia.Slot.Slot.Slot280.Popups.StartFreeSpins;
using TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot280.Modules
{
    public class Slot280FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Popups
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            // With ExternallyOwned and no lifetime setting, each resolve creates a new popup
            // controller, and the container does not dispose it, so whoever resolves it owns its
            // cleanup.
            builder.RegisterType<Slot280FreeSpinsStartPopupController>().ExternallyOwned();
            builder.RegisterType<Slot280SuperFreeSpinsStartPopupController>().ExternallyOwned();
            builder.RegisterType<Slot280FreeSpinsEndPopupController>().ExternallyOwned();
            builder.RegisterType<Slot280FreeSpinsRetriggerPopupController>().ExternallyOwned();

            // Controller
            builder
                .RegisterType<Slot280FreeSpinsController>()
                .As<IFreeSpinsController>()
                .InstancePerLifetimeScope();

            // Core Workers                        
            RegisterWorkers(builder);
        }

        /// <summary>
        /// Each named worker is InstancePerLifetimeScope, so controllers that use the same name
        /// within one scope share a single worker instance.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // BeginFreeSpins
            builder
                .RegisterType<BeginFreeSpinsWorker>()
                .Named<IWorker>(Workers.BeginFreeSpins)
                .InstancePerLifetimeScope();

            // Attaches BeginFreeSpinsWorker to the transition index built from ScatterToFreeSpin
            // with "Scatter" and "FreeSpin". The TypedParameter fills the constructor parameter of
            // type TransitionIndex, and the named resolution fills the IWorker parameter.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFreeSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();

            // FreeSpinsRetrigger
            builder
                .RegisterType<FreeSpinsRetriggerWorker>()
                .Named<IWorker>(Workers.FreeSpinsRetrigger)
                .InstancePerLifetimeScope();

            // The retrigger worker goes through a state controller instead of a transition
            // controller. It receives the string "FreeSpinsRetrigger" through a TypedParameter of
            // type string.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRetrigger))
                .WithParameter(new TypedParameter(typeof(string), Workers.FreeSpinsRetrigger))
                .InstancePerLifetimeScope();

            // EndFreeSpins
            builder
                .RegisterType<EndFreeSpinsWorker>()
                .Named<IWorker>(Workers.EndFreeSpins)
                .InstancePerLifetimeScope();

            // EndFreeSpinsWorker is attached to two transitions: this one from StopToEndFreeSpin,
            // and the next from ConditionalResponseTransition with "EndOfRespins". Both resolve
            // the same named worker, so within a scope they share one instance.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("EndOfRespins", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();
                        
            // FreeSpinsRecovery             
            builder
                .RegisterType<FreeSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.FreeSpinsRecovery)
                .InstancePerLifetimeScope();

            // Recovery uses WorkerTransitionFixTokenWorkaroundController, still exposed as an
            // ITransitionController. It gets the index from InitToFreeSpinRecovery with "InitGame"
            // and "FreeSpinRecovery".
            builder
                .RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRecovery))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();
            
            // Slot280FreeSpinStopWorker
            builder
            .RegisterType<Slot280FreeSpinStopWorker>()
            .Named<IWorker>("FreeSpinStop")
            .WithParameter(new ResolvedParameter((info, context) => info.ParameterType == typeof(IReelSoundModel), (info, context) => context.ResolveKeyed<IReelSoundModel>("FreeSpinsSounds")))
            .InstancePerLifetimeScope();

            // The stop worker above is named with the literal "FreeSpinStop", which equals
            // Workers.FreeSpinStop. Its IReelSoundModel constructor parameter is filled with the
            // instance keyed "FreeSpinsSounds". This controller ties that worker to
            // MakeRequestToStopFreeSpin with "MakeRequest" and "Stop".
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinStop"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope(); 
        }

        /// <summary>
        /// These are the names used as Autofac keys. nameof makes each value equal to its
        /// identifier, so BeginFreeSpins is "BeginFreeSpins", and a registration and a resolution
        /// that use the same constant match.
        /// </summary>
        private class Workers
        {
            public const string BeginFreeSpins = nameof(BeginFreeSpins);
            public const string EndFreeSpins = nameof(EndFreeSpins);
            public const string FreeSpinsRecovery = nameof(FreeSpinsRecovery);
            public const string FreeSpinsRetrigger = nameof(FreeSpinsRetrigger);
            public const string FreeSpinStop = nameof(FreeSpinStop);
        }
    }
}
