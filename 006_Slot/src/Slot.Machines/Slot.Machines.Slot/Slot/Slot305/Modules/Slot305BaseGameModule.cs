/*
 * Registers the slot 305 base-game workers with Autofac and binds each one to a state machine
 * transition or to the idle state. Each worker is registered under a name from the nested Workers
 * constants. A controller then gets that worker through ResolvedParameter.ForNamed, together with
 * a TransitionIndex or a state name. Every registration is per lifetime scope, so within one scope
 * all controllers that name the same worker share one instance of it. The RegularStop worker
 * serves two transitions from MakeRequest to Stop: the regular spin one and the scatter one.
 */
namespace TelmeRia.Slot.Slot.Slot305.Modules
{
    using Autofac;
    using Autofac.Core;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
    using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Slot.Slot305.StateMachine.Workers.Regular;

    public class Slot305BaseGameModule : Module
    {
        /// <summary>
        /// Names used both to register workers and to look them up. A controller that refers to a
        /// name with no registration under it cannot be resolved.
        /// </summary>
        private class Workers
        {
            public const string ActivateBaseGameMode = "ActivateBaseGameMode";
            public const string RegularStop = "RegularStop";
            public const string Idle = "Idle";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Gets the IReelSoundModel registered under the key "RegularSounds" instead of the
            // default IReelSoundModel registration.
            builder.RegisterType<Slot305RegularStopController>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot305ActivateBaseGameModeWorker>()
                .Named<IWorker>(Workers.ActivateBaseGameMode)
                .InstancePerLifetimeScope();

            // Ties the activate-base-game-mode worker to the InitToIdle transition from "InitGame"
            // to "Idle".
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ActivateBaseGameMode))
                .As<ITransitionController>()
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<InitToIdle<SpinResponse>>(
                        "InitGame",
                        "Idle")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot305RegularStopWorker>()
                .Named<IWorker>(Workers.RegularStop)
                .InstancePerLifetimeScope();

            // This controller and the next one both get the RegularStop worker, so one instance
            // per scope handles both MakeRequest-to-Stop transitions.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularStop))
                .As<ITransitionController>()
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>(
                        "MakeRequest",
                        "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularStop))
                .As<ITransitionController>()
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>(
                        "MakeRequest",
                        "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot305IdleStateWorker>()
                .Named<IWorker>(Workers.Idle)
                .InstancePerLifetimeScope();

            // Ties the idle worker to the state machine state named "Idle", not to a transition.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.Idle))
                .WithParameter(TypedParameter.From("Idle"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
