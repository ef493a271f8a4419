/*
 * Wires this slot's free-spins feature into an Autofac container. It pulls in the shared start,
 * end and re-trigger popup modules, binds the slot's free-spins controller and registers a set of
 * workers. Each worker is registered only under a name from the nested Workers constants. A
 * controller registration then fetches that exact worker by name and pairs it with a transition
 * index or a state name. Every registration is per lifetime scope, so a worker shared by two
 * controllers is one instance within a scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.FreeSpins;
using TelmeRia.Slot.Slot.Slot305.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot305.Modules
{
    public class Slot305FreeSpinsModule : Module
    {
        /// <summary>
        /// Autofac calls this when the module is registered. Popup modules are added first, then
        /// the controller, then the workers.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();

            // Per lifetime scope, so every consumer of IFreeSpinsController in one scope shares
            // the same controller and its state.
            builder.RegisterType<Slot305FreeSpinsController>()
                .As<IFreeSpinsController>()
                .InstancePerLifetimeScope();

            RegisterWorkers(builder);
        }

        /// <summary>
        /// The controllers below are registered as ITransitionController or
        /// IStateMachineStateController without names, so Autofac keeps them all. Resolving a
        /// collection yields each one, while resolving a single instance yields the last one
        /// registered.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Registered only by name, so a plain IWorker resolve will not find it. The transition
            // controller below asks for it with the same name.
            builder.RegisterType<BeginFreeSpinsWorker>()
                .Named<IWorker>(Workers.BeginFreeSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFreeSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter",
                        "FreeSpin")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<FreeSpinsRetriggerWorker>()
                .Named<IWorker>(Workers.FreeSpinsRetrigger)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRetrigger))
                .WithParameter(new TypedParameter(typeof(string), Workers.FreeSpinsRetrigger))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<EndFreeSpinsWorker>()
                .Named<IWorker>(Workers.EndFreeSpins)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop",
                        "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            // This is a second controller for the same EndFreeSpins worker, on a different
            // transition. Within one scope both controllers get the same worker instance.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("EndOfRespins",
                        "EndOfFreeSpins")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<FreeSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.FreeSpinsRecovery)
                .InstancePerLifetimeScope();

            // Same shape as the other transition controllers, but it uses
            // WorkerTransitionFixTokenWorkaroundController to tie the recovery worker to the
            // InitGame transition.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRecovery))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame",
                        "FreeSpinRecovery")))
                .InstancePerLifetimeScope();

            // Resolving this worker requires an IReelSoundModel registered under the key
            // "FreeSpinsSounds". Without it, Autofac throws a dependency resolution error.
            builder.RegisterType<Slot280FreeSpinStopWorker>()
                .Named<IWorker>(Workers.FreeSpinStop)
                .WithParameter(ResolvedParameter.ForKeyed<TelmeRia.Core.Sounds.IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinStop))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// These strings are the keys shared by Named&lt;IWorker&gt; and
        /// ResolvedParameter.ForNamed. A mismatch on either side leaves the worker parameter
        /// unresolved.
        /// </summary>
        private class Workers
        {
            public const string BeginFreeSpins = "BeginFreeSpins";
            public const string EndFreeSpins = "EndFreeSpins";
            public const string FreeSpinsRecovery = "FreeSpinsRecovery";
            public const string FreeSpinsRetrigger = "FreeSpinsRetrigger";
            public const string FreeSpinStop = "FreeSpinStop";
        }
    }
}
