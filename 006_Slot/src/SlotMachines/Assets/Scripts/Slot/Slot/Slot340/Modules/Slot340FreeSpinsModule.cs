/*
 * Wires the free-spins feature into Autofac: start, end-win and end-no-win popup modules, the
 * retrigger popup controllers, an indicator worker, and workers that start, recover and end free
 * spins. Start and recovery each become a WorkerTransitionController that runs the shared
 * indicator worker before its own worker, bound to the Scatter-to-FreeSpin and
 * InitGame-to-FreeSpinRecovery transitions. Ending free spins becomes a state controller for
 * "EndOfFreeSpins" that runs the end popup worker and then the end worker. Several workers are
 * looked up by name, so each name used here must have a registration in the container when these
 * are resolved.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.ReTrigger;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot340.FreeSpins;
using TelmeRia.Slot.Slot.Slot340.FreeSpins.Popup;
using TelmeRia.Slot.Slot.Slot340.FreeSpins.Workers;
using Slots.Common.StagesBase;

using IWorker = TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker;

namespace TelmeRia.Slot.Slot.Slot340.Modules
{
    public class Slot340FreeSpinsModule : Module
    {
        /// <summary>
        /// Names under which this module registers workers and later resolves them. If another
        /// registration reuses a name, a single resolve by that name returns the last one
        /// registered.
        /// </summary>
        private class Workers
        {
            public const string StartFreeSpins              = "StartFreeSpins";
            public const string EndFreeSpins                = "EndFreeSpins";
            public const string FreeSpinsRecovery           = "FreeSpinsRecovery";
            public const string FreeSpinsIndicatorWorker    = "FreeSpinsIndicatorWorker";
            public const string CompositeEndFreeSpinsWorker = "CompositeEndFreeSpinsWorker";
        }

        protected override void Load(ContainerBuilder builder)
        {
            RegisterFreeSpinPopups(builder);
            RegisterFreeSpinRetrigger(builder);
            RegisterFreeSpinsIndicator(builder);
            RegisterWorkers(builder);

            builder.RegisterType<Slot340FreeSpinsTransitionController>().InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinPopups(ContainerBuilder builder)
        {
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Test));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Test));
            // The end-no-win popup uses Manual closing, while the start and end-win popups use
            // Test.
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Manual));
            builder.RegisterModule<Shared.Popups.FreeSpins.Modules.Infra.FreeSpinPopupsCommonModule>();

            // The IWorker constructor argument comes from the registration named
            // "Popup_TriggerFreeSpins_ShowPopup" and the string argument is "Scatter". If no
            // worker has that name, resolving this controller throws.
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup")).WithParameter(TypedParameter.From("Scatter"));
        }

        private void RegisterFreeSpinRetrigger(ContainerBuilder builder)
        {
            // Decorates whichever IFreeSpinStartPopupController the container holds, wherever that
            // registration was made, so every resolve of the interface gets the retrigger
            // decorator around it.
            builder.RegisterDecorator<Slot340FreeSpinsStartReTriggerPopupControllerDecorator, Shared.Popups.FreeSpins.Controllers.IFreeSpinStartPopupController>();
            builder.RegisterType<Slot340FreeSpinsReTriggerController>().As<Shared.Popups.FreeSpins.Controllers.IFreeSpinReTriggerPopupController>().InstancePerLifetimeScope();

            // No lifetime is set, so each resolve creates a new instance. ExternallyOwned means
            // the container never disposes it, leaving disposal to whoever resolved it.
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerAutoClosePopupController>().ExternallyOwned();
            builder.RegisterType<Slot340FreeSpinsReTriggerTwoScattersPopupController>().ExternallyOwned();
        }

        private void RegisterFreeSpinsIndicator(ContainerBuilder builder)
        {
            // Lifetime-scoped, so the start and recovery composites below share one indicator
            // worker instance within a scope.
            builder.RegisterType<Slot340FreeSpinsIndicatorWorker>().Named<IWorker>(Workers.FreeSpinsIndicatorWorker).InstancePerLifetimeScope();

            builder.RegisterType<Slot340FreeSpinsIndicatorController>().InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            RegisterStartFreeSpins(builder);
            RegisterRecoveryFreeSpins(builder);
            RegisterEndFreeSpins(builder);
        }

        private void RegisterStartFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot340FreeSpinsStartWorker>()
                   .Named<IWorker>(Workers.StartFreeSpins)
                   .InstancePerLifetimeScope();
            // Builds the transition controller at resolve time. The composite puts the indicator
            // worker first and the start worker second, and the index ties it to ScatterToFreeSpin
            // from "Scatter" to "FreeSpin".
            builder.Register(c => new WorkerTransitionController(
                                     new CompositeSequenceWorker(c.ResolveNamed<IWorker>(Workers.FreeSpinsIndicatorWorker),
                                             c.ResolveNamed<IWorker>(Workers.StartFreeSpins)),
                                     c.Resolve<IStageHolder>(),
                                     TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")
                                 ))
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope();
        }

        private void RegisterRecoveryFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot340FreeSpinsRecoveryWorker>()
                   .Named<IWorker>(Workers.FreeSpinsRecovery)
                   .InstancePerLifetimeScope();

            // Same shape as the start transition, but the second worker is the recovery worker and
            // the index uses InitToFreeSpinRecovery from "InitGame" to "FreeSpinRecovery".
            builder.Register(c => new WorkerTransitionController(
                                     new CompositeSequenceWorker(c.ResolveNamed<IWorker>(Workers.FreeSpinsIndicatorWorker),
                                             c.ResolveNamed<IWorker>(Workers.FreeSpinsRecovery)),
                                     c.Resolve<IStageHolder>(),
                                     TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")
                                 ))
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope();
        }

        private void RegisterEndFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot340FreeSpinsEndWorker>()
                   .Named<IWorker>(Workers.EndFreeSpins)
                   .InstancePerLifetimeScope();

            // Runs the end popup worker before the end worker. It is registered under a name so
            // the state controller below can select it through ResolvedParameter.
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                                                              c.ResolveNamed<IWorker>(Workers.EndFreeSpins)))
                   .Named<IWorker>(Workers.CompositeEndFreeSpinsWorker)
                   .InstancePerLifetimeScope();

            // A second WorkerStateMachineController registration. It is told apart from the one
            // above only by its parameters: the composite end worker and "EndOfFreeSpins".
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeEndFreeSpinsWorker))
                   .WithParameter(TypedParameter.From("EndOfFreeSpins"));
        }
    }
}
