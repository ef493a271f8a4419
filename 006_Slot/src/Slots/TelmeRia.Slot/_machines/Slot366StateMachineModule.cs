/*
 * Configures the Autofac container for the Slot366 game. One module registers the state machine
 * behaviors and the respins adapter. The other wires animation and footer workers to transitions
 * between named game states. Each transition is a WorkerTransitionController given one IWorker and
 * a TransitionIndex holding a transition type plus source and target state names, so the
 * controllers differ only in these two parameters. Every registration is InstancePerLifetimeScope,
 * so within one scope a named worker is one shared instance even when several composites or
 * controllers resolve it.
 */
using TelmeRia.Slot.Slot.VellaTix;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot340.Animations;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Slot.Slot.Slot366.StateMachine;
using TelmeRia.Slot.Slot.Slot366.ActionProviders;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    using TelmeRia.Slot.Slot.Slot366.Features.Footer;
    using TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers;
    using TelmeRia.Slot.Slot.Slot366.Features.Wilds;
    using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
    using Worker = Slot355.Animations.Workers;
    using Transitions = TelmeRia.Slot.RespinsSlot.Transitions;

    /// <summary>
    /// Registers the behaviors plugged into the generic state machine for this game, all bound to
    /// the same service, so the order of registrations here is the order they come back in when
    /// taken as a collection.
    /// </summary>
    public class Slot366StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {

            // Several types are registered as IStateMachineBehavior. Resolving
            // IEnumerable<IStateMachineBehavior> yields all of them in this registration order,
            // while a single IStateMachineBehavior resolve returns the last one registered,
            // Slot366SlotStateMachineBehavior.
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();


            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();


            // One registration is exposed as itself and as two interfaces, so within a lifetime
            // scope the respins state machine and the game state machine resolve to the same
            // adapter instance and share its state.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .AsSelf()
                .As<IRespinsStateMachine<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();


            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot366SlotStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }

    /// <summary>
    /// Builds the worker pipelines run on state transitions and registers a controller for each
    /// transition that needs one.
    /// </summary>
    public class Slot366TransitionsModule : Autofac.Module
    {
        /// <summary>
        /// String keys for named registrations; a key that differs between the Named call and the
        /// resolve call fails only when the service is resolved, not when the container is built.
        /// </summary>
        private class ActionProviders
        {
            public const string RegularSlotStartActionProvider = "RegularSlotStartActionProvider";
        }

        /// <summary>
        /// PostSlotStop* and BeforeRespinsWinlinesWorker name composites built by lambdas in
        /// RegisterTransitions; the remaining keys name single worker types.
        /// </summary>
        public static class Workers
        {
            public const string WildsAnimationWorker = "WildsAnimationWorker";
            public const string UpdateFooterWorker = "UpdateFooterWorker";

            public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
            public const string ScatterWinLinesAnimationWorker = "ScatterWinLinesAnimationWorker";

            public const string SlotStartWorker = "SlotStartWorker";
            public const string PostSlotStopWorker = "PostSlotStopWorker";
            public const string PostSlotStopFsWorker = "PostSlotStopFsWorker";
            public const string PostSlotStopScatterWorker = "PostSlotStopScatterWorker";
            public const string PostSlotStopStartRespinsWorker = "PostSlotStopStartRespinsWorker";


            public const string BeforeRespinsWinlinesWorker = "BeforeRespinsWinlinesWorker";
            public const string ExtraWinAnimationWorker = "ExtraWinAnimationWorker";
            public const string ProgressionWinWorker = "ProgressionWinWorker";

        }

        protected override void Load(ContainerBuilder builder)
        {
            // The order of these two calls does not matter, because the lambdas resolve named
            // workers only when a composite is first requested, after the container is built.
            RegisterWorkers(builder);
            RegisterTransitions(builder);
        }
        protected void RegisterWorkers(ContainerBuilder builder)
        {
            // The win-lines worker comes from the Slot355 namespace through the Worker alias and
            // is reused by the regular-spin and free-spin composites.
            builder.RegisterType<Worker.Slot355WinLinesWorker>().Named<IWorker>(Workers.WinLinesAnimationWorker).InstancePerLifetimeScope();

            builder.RegisterType<Slot366WildsWorker>().Named<IWorker>(Workers.WildsAnimationWorker).InstancePerLifetimeScope();

            builder.RegisterType<Slot366UpdateFooterWorker>().Named<IWorker>(Workers.UpdateFooterWorker).InstancePerLifetimeScope();

            // ProgressionWinWorker is used only by the before-respins composite.
            builder.RegisterType<Slot366ProgressionWinWithWinLinesWorker>().Named<IWorker>(Workers.ProgressionWinWorker).InstancePerLifetimeScope();
        }

        protected void RegisterTransitions(ContainerBuilder builder)
        {
            // InitGame to Idle transition. The controller is given the worker registered as
            // "ProgressionRestoreWorker"; that exact name must be registered in the container or
            // resolving the controller throws.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("ProgressionRestoreWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();

            // The action provider receives the sound model named "RegularSounds" as its
            // IReelSoundModel argument.
            builder.RegisterType<Slot366RegularSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            // ForKeyed with a string key matches the Named registration above, since Autofac names
            // are string keys; the resulting SlotActionWorker is the worker for the Idle to
            // MakeRequest transition below.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.SlotStartWorker)
                .WithParameter(Autofac.Core.ResolvedParameter
                    .ForKeyed<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.SlotStartWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                .InstancePerLifetimeScope();

            // Regular spin result pipeline: footer reset, progression update and wilds are listed
            // in order, then win lines and the footer update are grouped in a parallel worker.
            // That single sequence is further wrapped in a CompositeSeriesWorker.
            builder.Register(c =>
            {
                return new CompositeSeriesWorker(new IWorker[]
                {
                    new CompositeSequenceWorker(
                        new IWorker[]
                        {
                            c.Resolve<FooterToIdleSpinWorker>(),
                            c.ResolveNamed<IWorker>("ProgressionUpdateWorker"),
                            c.ResolveNamed<IWorker>(Workers.WildsAnimationWorker),
                            new CompositeParallelWorker(
                                c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker),
                                c.ResolveNamed<IWorker>(Workers.UpdateFooterWorker)
                                )
                        }
                    )
                }
                );
            }).Named<IWorker>(Workers.PostSlotStopWorker).InstancePerLifetimeScope();

            // Pairs the regular pipeline with the RegularSpin to Idle transition.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();

            // Pipeline shared by Stop to FreeSpin and Stop to EndOfFreeSpins: the worker named
            // "FreeSpins" is listed first, then win lines grouped with the footer update. Both
            // controllers below get the same instance within a scope.
            builder.Register(c =>
            {
                return new CompositeSequenceWorker(
                        new IWorker[]
                        {
                            c.ResolveNamed<IWorker>("FreeSpins"),

                            new CompositeParallelWorker(
                                c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker),
                                c.ResolveNamed<IWorker>(Workers.UpdateFooterWorker)
                                )
                        }
                    );
            }).Named<IWorker>(Workers.PostSlotStopFsWorker).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopFsWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopFsWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            // Registered here rather than in RegisterWorkers; the lambdas that use them resolve
            // lazily, so this placement does not affect them.
            builder.RegisterType<Slot340ExtraWinWorker>().Named<IWorker>(Workers.ExtraWinAnimationWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot340ScatterWinLinesWorker>().Named<IWorker>(Workers.ScatterWinLinesAnimationWorker).InstancePerLifetimeScope();

            // Scatter pipeline for Stop to BeginFreeSpins and Stop to Scatter. The progression
            // update is wrapped in SingleConditionalWorker with the condition provider and the
            // condition name "IsFirstFreeSpins", unlike the regular pipeline where it is listed
            // directly. The scatter win lines run alongside the footer update, and the extra-win
            // animation comes last.
            builder.Register(c =>
            {
                return new CompositeSequenceWorker(
                    new IWorker[]
                    {
                        c.Resolve<FooterToBusySpinWorker>(),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("ProgressionUpdateWorker"),
                            c.Resolve<IConditionProvider>(),
                            "IsFirstFreeSpins"
                            ),
                        c.ResolveNamed<IWorker>(Workers.WildsAnimationWorker),
                        new CompositeParallelWorker(
                            c.ResolveNamed<IWorker>(Workers.ScatterWinLinesAnimationWorker),
                            c.ResolveNamed<IWorker>(Workers.UpdateFooterWorker)
                        ),
                        c.ResolveNamed<IWorker>(Workers.ExtraWinAnimationWorker),
                    }
                );
            }).Named<IWorker>(Workers.PostSlotStopScatterWorker).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopScatterWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginFreeSpin<SpinResponse>>("Stop", "BeginFreeSpins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopScatterWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();

            // Same steps as the scatter pipeline, except that the progression update is listed
            // directly and ProgressionWinWorker follows it.
            builder.Register(c =>
            {
                return new CompositeSequenceWorker(
                    new IWorker[]
                    {
                        c.Resolve<FooterToBusySpinWorker>(),
                        c.ResolveNamed<IWorker>("ProgressionUpdateWorker"),
                        c.ResolveNamed<IWorker>(Workers.ProgressionWinWorker),
                        c.ResolveNamed<IWorker>(Workers.WildsAnimationWorker),
                        new CompositeParallelWorker(
                            c.ResolveNamed<IWorker>(Workers.ScatterWinLinesAnimationWorker),
                            c.ResolveNamed<IWorker>(Workers.UpdateFooterWorker)
                        ),
                        c.ResolveNamed<IWorker>(Workers.ExtraWinAnimationWorker),
                    }
                );
            }).Named<IWorker>(Workers.BeforeRespinsWinlinesWorker).InstancePerLifetimeScope();

            // Lists the before-respins pipeline first, then the worker named "BeginReSpins".
            builder.Register(c =>
            {
                return new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(Workers.BeforeRespinsWinlinesWorker),
                    c.ResolveNamed<IWorker>("BeginReSpins")
                );
            }).Named<IWorker>(Workers.PostSlotStopStartRespinsWorker).InstancePerLifetimeScope();


            // Stop to BeginRespins runs the start-respins composite from the previous
            // registration.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopStartRespinsWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Transitions.StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .InstancePerLifetimeScope();

            // A second controller gets the same start-respins worker, keyed by the same transition
            // type but with "ExtraWin" as the source state, so both Stop and ExtraWin lead into
            // BeginRespins through the same instance within a scope.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopStartRespinsWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Transitions.StopToBeginRespins<SpinResponse>>("ExtraWin", "BeginRespins")))
                .InstancePerLifetimeScope();
        }
    }
}
