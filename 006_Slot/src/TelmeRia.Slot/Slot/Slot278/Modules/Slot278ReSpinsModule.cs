/*
 * Wires the Slot278 re-spins feature into an Autofac container: controllers, single IWorker units
 * registered by name, composite worker sequences assembled from those names, and state-machine
 * controllers that each bind a worker to one transition or state. Autofac builds objects only when
 * they are requested, so these registrations can refer to each other by name in any order. Every
 * registration is per lifetime scope, so a worker named in several sequences is one shared
 * instance within a scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot278.Animations;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;
using TelmeRia.Slot.Slot.Slot278.Progress.Workers;

namespace TelmeRia.Slot.Slot.Slot278.Modules
{
    public class Slot278ReSpinsModule : Module
    {
        /// <summary>
        /// The registrations below write these names as literals rather than using the constants,
        /// so a rename here has to be matched in those literals by hand.
        /// </summary>
        internal class Workers
        {
            public const string ReSpinsRecovery = "ReSpinsRecovery";
            public const string ReSpinsReStart = "ReSpinsReStart";
            public const string ReSpinsFinish = "ReSpinsFinish";
            public const string ReSpinsBegin = "ReSpinsBegin";
            public const string ReSpinsStart = "ReSpinsStart";
            public const string ReSpinsEnd = "ReSpinsEnd";
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpin = "ReSpin";
            public const string DrawScatterWinLines = "DrawScatterWinLines";
            public const string TotalWinUpdate = "TotalWinUpdate";
            public const string TotalWinRespin = "TotalWinRespin";
            public const string TotalWinReset = "TotalWinReset";
            public const string BalanceUpdate = "BalanceUpdate";
            public const string StartPopup = "StartPopup";
            public const string MoveIcons = "MoveIcons";
            public const string PanelShow = "PanelShow";
            public const string GridShow = "GridShow";
            public const string Progress = "Progress";
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot278RespinPanelController>()
                .As<IRespinPanelController>()
                .InstancePerLifetimeScope();

            // The order of these three calls does not change what resolves, because nothing is
            // built until the container is built and a service is asked for.
            RegisterStmControllers(builder);
            RegisterControllers(builder);
            RegisterWorkers(builder);
        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            // Exposes the controller both as IRespinPanelController and as its concrete type; in a
            // given scope, consumers of either one get the same instance.
            builder.RegisterType<Slot278RespinPanelController>()
                .As<IRespinPanelController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // These are registered only as their concrete types, so a consumer has to depend on
            // the class itself, not on an interface.
            builder.RegisterType<Slot278IconReplaceController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278RespinReelsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278PrizeGridDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278RespinIconController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278IconsMoveController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278PrizeGridController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278RespinPanelUpdater>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278FlyIconController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278RespinComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278ReSpinRecoveryReelsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Composite bound below to the Stop→BeginRespins and ExtraWin→BeginRespins
            // transitions; its parts are resolved by name when the composite is created and passed
            // in this order. SlotLock is not registered in this module, so another registration
            // must supply that name or resolving ReSpinsStart fails.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("SlotLock"),
                c.ResolveNamed<IWorker>("TotalWinUpdate"),
                c.ResolveNamed<IWorker>("DrawScatterWinLines"),
                c.ResolveNamed<IWorker>("TotalWinReset"),
                c.ResolveNamed<IWorker>("MoveIcons"),
                c.ResolveNamed<IWorker>("Progress"),
                c.ResolveNamed<IWorker>("StartPopup"),
                c.ResolveNamed<IWorker>("ReSpinsBegin"),
                c.ResolveNamed<IWorker>("GridShow"),
                c.ResolveNamed<IWorker>("PanelShow")
            )).Named<IWorker>("ReSpinsStart").InstancePerLifetimeScope();

            // Composite bound to the EndOfRespins state below; Background, like SlotLock, comes
            // from a registration outside this module.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("ReSpin"),
                c.ResolveNamed<IWorker>("Background"),
                c.ResolveNamed<IWorker>("BalanceUpdate"),
                c.ResolveNamed<IWorker>("ReSpinsFinish")
            )).Named<IWorker>("ReSpinsEnd").InstancePerLifetimeScope();

            // Composite bound to the InitGame→RespinsRecovery transition; within a scope it shares
            // the PanelShow worker instance with ReSpinsStart.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("TotalWinRespin"),
                c.ResolveNamed<IWorker>("ReSpinsRecovery"),
                c.ResolveNamed<IWorker>("PanelShow")
            )).Named<IWorker>("ReSpinsReStart").InstancePerLifetimeScope();

            // ReSpinsStart and ReSpinsEnd already name the composites, so these single workers are
            // registered as ReSpinsBegin and ReSpinsFinish. Reusing a composite's name would make
            // the later registration win for a single resolve.
            builder.RegisterType<Slot278ReSpinsStartWorker>()
                .Named<IWorker>("ReSpinsBegin")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278TotalWinResetWorker>()
                .Named<IWorker>("TotalWinReset")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278TotalWinRespinWorker>()
                .Named<IWorker>("TotalWinRespin")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278TotalWinUpdateWorker>()
                .Named<IWorker>("TotalWinUpdate")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278BalanceUpdateWorker>()
                .Named<IWorker>("BalanceUpdate")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278ScatterWinLinesWorker>()
                .Named<IWorker>("DrawScatterWinLines")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278MoveIconsToRespinsWorker>()
                .Named<IWorker>("MoveIcons")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278StartRespinPopupWorker>()
                .Named<IWorker>("StartPopup")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278RespinPanelShowWorker>()
                .Named<IWorker>("PanelShow")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278UpdateProgressWorker>()
                .Named<IWorker>("Progress")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278GridShowWorker>()
                .Named<IWorker>("GridShow")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278ReSpinWorker>()
                .Named<IWorker>("ReSpin")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278ReSpinsRecoveryWorker>()
                .Named<IWorker>("ReSpinsRecovery")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot278ReSpinsEndWorker>()
                .Named<IWorker>("ReSpinsFinish")
                .InstancePerLifetimeScope();

            // The IReelSoundModel constructor argument comes from the registration named
            // RegularSounds; its other constructor arguments are resolved by type as usual.
            builder.RegisterType<Slot278RespinStopWorker>()
                .Named<IWorker>("ReSpinStop")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
        }

        private void RegisterStmControllers(ContainerBuilder builder)
        {
            // Each WorkerTransitionController pairs one IWorker, injected by name, with the
            // TransitionIndex it handles, given as a transition type plus from and to state names.
            // Every one is registered as ITransitionController, so a collection resolve yields all
            // of them, while a single resolve yields only the last.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Uses the same ReSpinsStart worker for entry from ExtraWin, so within a scope both
            // transitions share one composite instance.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ExtraWin", "BeginRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsReStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToRespinsRecovery<SpinResponse>>("InitGame", "RespinsRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The string is passed to whichever constructor parameter has type string; here it
            // names the EndOfRespins state, whose worker is the ReSpinsEnd composite.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsEnd"))
                .WithParameter(new TypedParameter(typeof(string), "EndOfRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // The three MakeRequest→Stop controllers have the same state names and differ only in
            // transition type. The BeginRespins variant uses SlotStop, from outside this module,
            // and the other two use ReSpinStop with its RegularSounds model.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Stop→Respins runs the single ReSpin worker, the same per-scope instance that also
            // opens the ReSpinsEnd composite.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpin"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")))
                .InstancePerLifetimeScope();
        }
    }
}
