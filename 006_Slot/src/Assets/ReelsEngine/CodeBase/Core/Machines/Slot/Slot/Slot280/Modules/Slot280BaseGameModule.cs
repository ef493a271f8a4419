/*
 * Wires the Slot280 base game into the generic worker state machine through Autofac. Each worker
 * is registered under a string name, and a controller then pulls that worker in by the same name
 * and ties it to a state or a transition. The two mode workers get the base-game mode holder for
 * their `ISlot280SlotModeHolder` parameter. The "InitGame" state runs SetBaseGameMode, the
 * InitGame-to-Idle transition runs ActivateBaseGameMode, both MakeRequest-to-Stop transitions run
 * RegularStop, and the "Idle" state runs Idle. Every registration is per lifetime scope, so within
 * one scope each named worker is a single instance shared by every controller that uses it.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.Workers;
using TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.Regular;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;

namespace TelmeRia.Slot.Slot.Slot280.Modules
{
    public class Slot280BaseGameModule : Module
    {
        /// <summary>
        /// Registration keys for the workers; the `Named` call and the matching
        /// `ResolvedParameter.ForNamed` must use the same string, or the controller's worker
        /// parameter cannot be resolved.
        /// </summary>
        private class Workers
        {
            public const string SetBaseGameMode = "SetBaseGameMode";
            public const string ActivateBaseGameMode = "ActivateBaseGameMode";
            public const string RegularStop = "RegularStop";
            public const string Idle = "Idle";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // The stop controller's `IReelSoundModel` comes from the registration keyed
            // "RegularSounds"; its other constructor parameters are resolved by type.
            builder.RegisterType<Slot280RegularStopController>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // The first lambda picks the constructor parameter of type `ISlot280SlotModeHolder`,
            // and the second supplies the concrete `Slot280BaseGameModeHolder` for it, so this
            // worker always acts on the base-game mode.
            builder.RegisterType<Slot280SetBaseGameModeWorker>().WithParameter((p, c) =>
                p.ParameterType == typeof(ISlot280SlotModeHolder),
                (p, c) => c.Resolve<Slot280BaseGameModeHolder>())
                .Named<IWorker>(Workers.SetBaseGameMode)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280ActivateBaseGameModeWorker>().WithParameter((p, c) =>
                p.ParameterType == typeof(ISlot280SlotModeHolder),
                (p, c) => c.Resolve<Slot280BaseGameModeHolder>())
                .Named<IWorker>(Workers.ActivateBaseGameMode)
                .InstancePerLifetimeScope();

            // Binds the worker named SetBaseGameMode to the state machine state named "InitGame".
            builder.RegisterType<WorkerStateMachineFixTokenWorkaroundController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SetBaseGameMode))
                .WithParameter(TypedParameter.From("InitGame"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Binds the ActivateBaseGameMode worker to the InitGame-to-Idle transition, so it runs
            // when the game leaves initialisation.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ActivateBaseGameMode))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();


            builder.RegisterType<Slot280RegularStopWorker>()
                .Named<IWorker>(Workers.RegularStop)
                .InstancePerLifetimeScope();

            // The regular-spin MakeRequest-to-Stop transition and the scatter one below both
            // resolve the same RegularStop worker, which is one shared instance within the scope.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();


            builder.RegisterType<Slot280IdleStateWorker>()
                .Named<IWorker>(Workers.Idle)
                .InstancePerLifetimeScope();

            // Binds the Idle worker to the state machine state named "Idle".
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.Idle))
                .WithParameter(TypedParameter.From("Idle"))
                .InstancePerLifetimeScope();
        }
    }
}
