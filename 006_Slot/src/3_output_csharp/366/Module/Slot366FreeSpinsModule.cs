/*
 * Wires the Slot366 free-spins feature into an Autofac container by pulling in the shared
 * free-spin popup and indicator modules and then registering the game's own workers. Named IWorker
 * registrations act as building blocks: transition controllers and state-machine controllers
 * resolve them by key and chain several into a CompositeSequenceWorker. Starting free spins,
 * recovering them on game init, and ending them each get their own composite, bound either to a
 * transition between two named states or to a single state. Every registration is per lifetime
 * scope, so one scope shares one instance of each worker across all the composites that reference
 * it.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Slot.Slot.Slot366.Features.FreeSpins.Workers;
using TelmeRia.Slot.Slot.Slot366.Module;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    public class Slot366FreeSpinsModule : Autofac.Module
    {
        /// <summary>
        /// Autofac calls this once when the module is registered; it adds the shared modules first
        /// and then the game-specific workers.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // The closing structure is chosen per popup: start, end-with-win and end-without-win
            // use Separate, while the re-trigger popup alone uses Merged.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Separate));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.Merged));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Separate));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Separate));

            builder.RegisterModule(new CustomFreeSpinsIndicatorModule());
            // This config type is the one resolved wherever ICustomFreeSpinsIndicatorConfig is
            // requested in this container's scopes.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();

            RegisterWorkers(builder);
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // ResolvedParameter.ForNamed fills the controller's IWorker constructor argument with
            // the worker keyed "Popup_TriggerFreeSpins_ShowPopup", and the TypedParameter supplies
            // "Scatter" as its string argument. Autofac keeps this and the later "EndOfFreeSpins"
            // controller as two registrations of IStateMachineStateController. Resolving
            // IEnumerable returns both, while a single resolve returns the last one registered.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(
                    ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup")).WithParameter(TypedParameter.From("Scatter"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();

            // The order of these calls does not matter for the lambda registrations, because their
            // ResolveNamed calls run only when the controller is resolved, not at build time.
            RegisterStartFreeSpins(builder);
            RegisterRecoveryFreeSpins(builder);
            RegisterEndFreeSpins(builder);

            // The key must match Workers.FreeSpins exactly, since named lookups are by string.
            builder.RegisterType<Slot366FreeSpinsWorker>()
                .Named<IWorker>(Workers.FreeSpins).InstancePerLifetimeScope();
        }

        private void RegisterStartFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot366FreeSpinsStartWorker>()
                .Named<IWorker>(Workers.StartFreeSpins).InstancePerLifetimeScope();

            // The transition controller is keyed by the ScatterToFreeSpin transition type and the
            // state names "Scatter" and "FreeSpin". Its worker first resolves "Indicator_Show" and
            // then the start worker, in that array order.
            builder.Register(c =>
                    new WorkerTransitionController(
                        new CompositeSequenceWorker(new[]
                        {
                            c.ResolveNamed<IWorker>("Indicator_Show"),
                            c.ResolveNamed<IWorker>(Workers.StartFreeSpins)
                        }), c.Resolve<Slots.Common.StagesBase.IStageHolder>(),
                        TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .As<ITransitionController>().InstancePerLifetimeScope();
        }

        private void RegisterRecoveryFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot366FreeSpinsRecoveryWorker>().Named<IWorker>(Workers.FreeSpinsRecovery)
                .InstancePerLifetimeScope();

            // On the InitGame to FreeSpinRecovery transition, progression and the indicator are
            // restored before the Slot366 recovery worker runs. If any of the three named workers
            // is unregistered, resolving this controller throws.
            builder
                .Register(c =>
                    new WorkerTransitionController(
                        new CompositeSequenceWorker(new[]
                        {
                            c.ResolveNamed<IWorker>("ProgressionRestoreWorker"),
                            c.ResolveNamed<IWorker>("Indicator_Restore"),
                            c.ResolveNamed<IWorker>(Workers.FreeSpinsRecovery)
                        }),
                        c.Resolve<Slots.Common.StagesBase.IStageHolder>(), TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame",
                            "FreeSpinRecovery"))).As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterEndFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot366FreeSpinsEndWorker>()
                .Named<IWorker>(Workers.EndFreeSpins).InstancePerLifetimeScope();

            // The end composite shows the end popup, runs the end worker, and then restores
            // progression. It is itself registered under a name so the state controller below can
            // receive it through ResolvedParameter.
            builder.Register(
                    c => new CompositeSequenceWorker(new[]
                    {
                        c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                        c.ResolveNamed<IWorker>(Workers.EndFreeSpins),
                        c.ResolveNamed<IWorker>("ProgressionRestoreWorker")
                    }))
                .Named<IWorker>(Workers.CompositeEndFreeSpinsWorker).InstancePerLifetimeScope();

            // Binds the composite end worker to the "EndOfFreeSpins" state name.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(Workers.CompositeEndFreeSpinsWorker))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// These keys are shared between the Named registrations and the ResolveNamed/ForNamed
        /// lookups above; renaming one side alone breaks resolution.
        /// </summary>
        public static class Workers
        {
            public const string StartFreeSpins = "StartFreeSpins";
            public const string EndFreeSpins = "EndFreeSpins";
            public const string FreeSpinsRecovery = "FreeSpinsRecovery";
            public const string FreeSpins = "FreeSpins";
            public const string CompositeEndFreeSpinsWorker = "CompositeEndFreeSpinsWorker";
        }
    }
}
