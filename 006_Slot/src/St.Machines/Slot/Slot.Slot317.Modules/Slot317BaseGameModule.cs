/*
 * Registers the Autofac components that drive the base game's state machine: workers that activate
 * the base game mode, stop a regular spin and idle, plus the controllers that bind those workers
 * to transitions and states. Each worker is registered under a name, and each controller receives
 * it through a ResolvedParameter that fills its IWorker constructor parameter by resolving that
 * name. Every registration is InstancePerLifetimeScope, so a worker shared by several controllers
 * is a single instance within a scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot;
using TelmeRia.Slot.Slot.Slot305.StateMachine.Workers.Regular;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.Regular;
using TelmeRia.Slot.Slot.Slot317.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot317.StateMachine.Workers.Regular;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    internal class Slot317BaseGameModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot317ActiveBaseGameModeWorker>()
                .Named<IWorker>(Workers.ActivateBaseGameMode)
                .InstancePerLifetimeScope();
            // Runs the activate-base-game-mode worker on the InitGame to Idle transition.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                        (pi, ctx) => pi.ParameterType == typeof(IWorker),
                        (pi, ctx) => ctx.ResolveNamed<IWorker>(Workers.ActivateBaseGameMode)
                    )
                )
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<InitToIdle<TelmeRia.Core.ReelNetAPI.SpinResponse>>(
                            "InitGame",
                            "Idle"
                        )
                    )
                )
                .InstancePerLifetimeScope();

            #region Stop Regular Spin Transition

            // The stop action provider gets the sound model keyed RegularSounds, and the stop
            // worker below receives this provider by name.
            builder.RegisterType<Slot317RegularSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .Named<ISlotActionProvider>(ActionProviders.StopRegularSpin)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317RegularStopWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StopRegularSpin))
                .Named<IWorker>(Workers.RegularStop)
                .InstancePerLifetimeScope();

            // Two controllers are registered for the MakeRequest to Stop transition, one per
            // transition type (regular spin and scatter), and both run the same RegularStop
            // worker. Because several components are registered as ITransitionController,
            // resolving them as a collection yields all of them, while a single resolve returns
            // the last one registered.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                        (pi, ctx) => pi.ParameterType == typeof(IWorker),
                        (pi, ctx) => ctx.ResolveNamed<IWorker>(Workers.RegularStop)
                    )
                )
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<MakeRequestToStopRegularSpin<TelmeRia.Core.ReelNetAPI.SpinResponse>>(
                            "MakeRequest",
                            "Stop"
                        )
                    )
                )
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                        (pi, ctx) => pi.ParameterType == typeof(IWorker),
                        (pi, ctx) => ctx.ResolveNamed<IWorker>(Workers.RegularStop)
                    )
                )
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<MakeRequestToStopScatter<TelmeRia.Core.ReelNetAPI.SpinResponse>>(
                            "MakeRequest",
                            "Stop"
                        )
                    )
                )
                .InstancePerLifetimeScope();

            #endregion

            #region Idle

            builder.RegisterType<Slot305IdleStateWorker>()
                .Named<IWorker>(Workers.Idle)
                .InstancePerLifetimeScope();

            // Binds the Idle worker to the state named Idle.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(new ResolvedParameter(
                        (pi, ctx) => pi.ParameterType == typeof(IWorker),
                        (pi, ctx) => ctx.ResolveNamed<IWorker>(Workers.Idle)
                    )
                )
                .WithParameter(
                    TypedParameter.From("Idle")
                )
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            #endregion
        }

        /// <summary>
        /// nameof makes each constant equal to its own member name, so registration and resolution
        /// share one string.
        /// </summary>
        private class Workers
        {
            public const string ActivateBaseGameMode = nameof(ActivateBaseGameMode);
            public const string RegularStop = nameof(RegularStop);
            public const string Idle = nameof(Idle);
        }

        private class ActionProviders
        {
            public const string StopRegularSpin = nameof(StopRegularSpin);
        }
    }
}
