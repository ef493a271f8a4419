/*
 * Wires the free-spins feature into the container by adding the shared free-spin popup modules,
 * binding the game's free-spins controller, and pairing each free-spins worker with the controller
 * that runs it. Each worker is registered only under a string name, and its transition or state
 * controller receives it through a named parameter, so the name constants link the two halves.
 * Every registration here is one instance per lifetime scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins;
using TelmeRia.Slot.Actions;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot317.FreeSpins;
using TelmeRia.Slot.Slot.Slot317.StateMachine.Workers.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    internal class Slot317FreeSpinsModule : Module
    {
        /// <summary>
        /// Name keys for worker registrations; nameof makes each key equal to its constant's name,
        /// e.g. Workers.EndFreeSpins is "EndFreeSpins", so registration and lookup always use the
        /// same text.
        /// </summary>
        private class Workers
        {
            public const string BeginFreeSpins = nameof(BeginFreeSpins);
            public const string EndFreeSpins = nameof(EndFreeSpins);
            public const string FreeSpinsRecovery = nameof(FreeSpinsRecovery);
            public const string FreeSpinsRetrigger = nameof(FreeSpinsRetrigger);
            public const string FreeSpinStop = nameof(FreeSpinStop);
        }

        /// <summary>
        /// Name key shared by the stop action provider's registration and the stop worker's
        /// parameter.
        /// </summary>
        private class ActionProviders
        {
            public const string StopFreeSpin = nameof(StopFreeSpin);
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();

            // The game-specific controller becomes the scope's IFreeSpinsController; a later
            // IFreeSpinsController registration would replace it as the default.
            builder
                .RegisterType<Slot317FreeSpinsController>()
                .As<IFreeSpinsController>()
                .InstancePerLifetimeScope();

            RegisterWorkers(builder);
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Named replaces the default self-registration, so this worker is reachable only
            // through its name, as the next registration does.
            builder
                .RegisterType<BeginFreeSpinsWorker>()
                .Named<IWorker>(Workers.BeginFreeSpins)
                .InstancePerLifetimeScope();

            // Runs the begin worker on the transition indexed by ScatterToFreeSpin with the names
            // "Scatter" and "FreeSpin"; the TypedParameter is matched to the constructor by its
            // TransitionIndex type.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFreeSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<FreeSpinsRetriggerWorker>()
                .Named<IWorker>(Workers.FreeSpinsRetrigger)
                .InstancePerLifetimeScope();

            // The retrigger worker is attached to a state controller rather than a transition
            // controller, selected by the plain string parameter.
            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRetrigger))
                .WithParameter(TypedParameter.From("FreeSpinsRetrigger"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<EndFreeSpinsWorker>()
                .Named<IWorker>(Workers.EndFreeSpins)
                .InstancePerLifetimeScope();

            // The end worker serves two transitions, this one and the EndOfRespins one below; both
            // resolve the same named registration, so within one scope they share one worker
            // instance.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("EndOfRespins", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<FreeSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.FreeSpinsRecovery)
                .InstancePerLifetimeScope();

            // Recovery uses WorkerTransitionFixTokenWorkaroundController in place of
            // WorkerTransitionController, on the InitToFreeSpinRecovery transition.
            builder
                .RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();

            // The IReelSoundModel argument is taken from the service keyed "RegularSounds", so
            // that key must match the keyed registration.
            builder
                .RegisterType<Slot317FreeSpinSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .Named<ISlotActionProvider>(ActionProviders.StopFreeSpin)
                .InstancePerLifetimeScope();

            // Two-step chain: the stop worker gets the action provider by name, and the controller
            // below gets the worker by name, so all three registrations must agree on their keys.
            builder
                .RegisterType<Slot317FreeSpinStopWorker>()
                .Named<IWorker>(Workers.FreeSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StopFreeSpin))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }
    }
}
