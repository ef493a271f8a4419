/*
 * Registers the Slot361 free-spins feature with Autofac: its start and retrigger popup
 * controllers, the shared end-popup and indicator modules, and the workers that run the feature.
 * Workers are chained into CompositeSequenceWorker instances and looked up by string keys. Each
 * chain is handed to a controller that runs it on a given state-machine state or transition:
 * "Scatter" to begin free spins, the InitGame to FreeSpinRecovery transition to restore them, and
 * "EndOfFreeSpins" to finish them.
 */
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.Common;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot361.Popups;
using TelmeRia.Slot.Slot.Slot361.Popups.Retrigger;
using TelmeRia.Slot.Slot.Slot361.Workers;

namespace TelmeRia.Slot.Slot.Slot361.Module
{
    public class Slot361FreeSpinsModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The concrete popup controller is ExternallyOwned, so Autofac never disposes it. The
            // controller exposed through the interface on the next line is shared once per
            // lifetime scope.
            builder.RegisterType<Slot361FreeSpinsStartPopupAutoCloseWithButtonController>().ExternallyOwned();
            builder.RegisterType<Slot361FreeSpinsStartAutoCloseWithButtonController>()
                .As<IFreeSpinStartPopupController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot361FreeSpinsReTriggerAutoClosePopupController>().ExternallyOwned();
            builder.RegisterType<Slot361FreeSpinsReTriggerAutoCloseController>()
                .As<IFreeSpinReTriggerPopupController>()
                .InstancePerLifetimeScope();

            // Both end-popup modules get the Monoblock closing structure, so the win and no-win
            // endings close their popups the same way.
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Monoblock));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Monoblock));
            // Any resolution of IFreeSpinStartPopupController returns
            // FreeSpinsStartReTriggerPopupControllerDecorator, which wraps the start controller
            // registered above.
            builder.RegisterDecorator<FreeSpinsStartReTriggerPopupControllerDecorator, IFreeSpinStartPopupController>();
            
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule(new CustomFreeSpinsIndicatorModule());
            // The Slot390 counter config type is fully qualified because its namespace is not
            // imported. One instance serves each lifetime scope.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();
            RegisterWorkers(builder);
        }

        /// <summary>
        /// Named workers are resolved inside the composite lambdas only when a composite is first
        /// built. A key with no registration throws at that point, not at container build.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Registered under a key so the begin composite can fetch it with ResolveNamed.
            builder
                .RegisterType<Slot361BeginFreeSpinsWorker>()
                .Named<IWorker>(Workers.BeginFreeSpinsWorker)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot361FreeSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.FreeSpinsRecoveryWorker)
                .InstancePerLifetimeScope();
            
            // Standard Free Spins Workers
            builder.Register(c => new CompositeSequenceWorker(
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                    c.ResolveNamed<IWorker>("Indicator_Show"),
                    c.ResolveNamed<IWorker>(Workers.BeginFreeSpinsWorker)
                ))
                .Named<IWorker>(Workers.BeginFreeSpinsCompositeWorker)
                .InstancePerLifetimeScope();
            
            // Runs the begin chain on the "Scatter" state: footer set to busy, trigger popup,
            // indicator shown, then the Slot361 begin worker. The TypedParameter fills the
            // controller's string constructor argument with the state name.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFreeSpinsCompositeWorker))
                .WithParameter(new TypedParameter(typeof(string), "Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            
            // The recovery chain skips the trigger popup. It restores the indicator instead of
            // showing it, then runs the Slot361 recovery worker.
            builder.Register(c => new CompositeSequenceWorker(
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.ResolveNamed<IWorker>("Indicator_Restore"),
                    c.ResolveNamed<IWorker>(Workers.FreeSpinsRecoveryWorker)
                ))
                .Named<IWorker>(Workers.FreeSpinsRecoveryCompositeWorker)
                .InstancePerLifetimeScope();
            
            // Binds the recovery chain to the InitToFreeSpinRecovery transition from "InitGame" to
            // "FreeSpinRecovery". This chain runs after a game reload, not after a scatter hit.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRecoveryCompositeWorker))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>(
                        "InitGame",
                        "FreeSpinRecovery"))
                )
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot361FreeSpinsEndedWorker>()
                .Named<IWorker>(Workers.FreeSpinsEndedWorker)
                .InstancePerLifetimeScope();
            
            // The end chain shows the end popup before the ended worker runs and does not touch
            // the footer.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                    c.ResolveNamed<IWorker>(Workers.FreeSpinsEndedWorker)
                ))
                .Named<IWorker>(Workers.EndFreeSpinsCompositeWorker)
                .InstancePerLifetimeScope();
            // A second IStateMachineStateController registration. Resolving IEnumerable of the
            // interface yields both controllers, while resolving a single one gets this last
            // registration.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpinsCompositeWorker))
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Shared key strings. A Named key and its matching ResolveNamed key must be the same
        /// string, or resolution fails.
        /// </summary>
        private static class Workers
        {
            public static string FreeSpinsEndWorker = "FreeSpinsEndWorker";
            public static string FreeSpinsEndedWorker = "FreeSpinsEndedWorker";
            public static string BeginFreeSpinsWorker = "BeginFreeSpinsWorker";
            public static string FreeSpinsRecoveryWorker = "FreeSpinsRecoveryWorker";
            public static string ProgressionRestoreWorker = "ProgressionRestoreWorker";
            public static string BeginFreeSpinsCompositeWorker = "BeginFreeSpinsCompositeWorker";
            public static string FreeSpinsRecoveryCompositeWorker = "FreeSpinsRecoveryCompositeWorker";
            public static string EndFreeSpinsCompositeWorker = "EndFreeSpinsCompositeWorker";
        }
    }
}
