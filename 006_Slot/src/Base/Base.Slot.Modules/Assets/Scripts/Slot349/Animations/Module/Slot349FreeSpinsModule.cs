/*
 * Registers the Slot349 free-spin pieces with an Autofac container. It adds the shared free-spin
 * popup modules, scoped scatter-accumulation services and two state-machine controllers. Each
 * controller pairs a named composite worker with a state name: "Scatter" for the begin worker and
 * "EndOfFreeSpins" for the end worker. The begin worker gets the trigger popup worker first and
 * BeginFreeSpinWorker second, while the end worker wraps only the end popup. The popup workers are
 * looked up by string name when the composites are resolved, so those names must be registered in
 * the same container.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.Animations.Workers;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Data;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Ui;

namespace TelmeRia.Slot.Slot.Slot349.Module
{
    public class Slot349FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // The start, end-with-win and end-without-win popup modules all receive the same
            // PopupClosingStructureType.Unite value.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Unite));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Unite));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Unite));

            // Autofac resolves registrations lazily, so the order of these calls does not matter.
            // The composite lambdas can resolve BeginFreeSpinWorker even though it is registered
            // in a later call.
            RegisterStmWorkers(builder);
            RegisterScatAccumulations(builder);
            RegisterWorkers(builder);
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // It has no scope modifier, so Autofac's default of a new instance per resolve
            // applies. It is resolved inside the BeginFreeSpins composite lambda.
            builder.RegisterType<BeginFreeSpinWorker>();
        }

        private void RegisterScatAccumulations(ContainerBuilder builder)
        {
            // The data provider is exposed only through its interface, while the controller and
            // holder are resolved by concrete type. All three are shared as one instance per
            // lifetime scope.
            builder.RegisterType<Slot349ScatsDataProvider>().As<ISlot349ScatsDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot349FreeSpinScatsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot349FreeSpinScatsHolder>().InstancePerLifetimeScope();
        }

        private void RegisterStmWorkers(ContainerBuilder builder)
        {
            // The composite is built inside a lambda, so its named popup worker is looked up on
            // each resolve in a new scope, not at registration time.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                    c.Resolve<BeginFreeSpinWorker>()))
                .Named<IWorker>(Workers.BeginFreeSpins)
                .InstancePerLifetimeScope();
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup")))
                .Named<IWorker>(Workers.EndFreeSpins)
                .InstancePerLifetimeScope();
            
            // The same concrete type is registered twice as IStateMachineStateController.
            // Resolving an IEnumerable yields both, while a single resolve gets the last one,
            // EndOfFreeSpins. The string TypedParameter fills the constructor's string argument,
            // and ForNamed picks which worker it gets.
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFreeSpins))
                .WithParameter(new TypedParameter(typeof(string), "Scatter"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// These keys link the Named registrations to the ResolvedParameter lookups. If the two
        /// sides differ, resolving the controllers fails.
        /// </summary>
        private class Workers
        {
            public const string BeginFreeSpins = "BeginFreeSpins";
            public const string EndFreeSpins = "EndFreeSpins";
        }
    }
}
