/*
 * Wires the ExtraWin state to a worker chain. A WorkerStateMachineController tagged "ExtraWin"
 * runs the worker registered under that same name, which is a sequence holding only
 * Slot370ExtraWinWorker. Each name must match between registrations, or resolution fails when the
 * controller is built.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot370.Workers;

namespace TelmeRia.Slot.Slot.Slot370.Modules
{
    public class Slot370ExtraWinModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ExtraWin"))
                .As<IStateMachineStateController>()
                .WithParameter(new TypedParameter(typeof(string), "ExtraWin"))
                .InstancePerLifetimeScope();

            builder.RegisterType<TelmeRia.Shared.Popups.ExtraWin.ExtraWinPopupProcessor>().As<TelmeRia.Shared.Popups.ExtraWin.IExtraWinPopupProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot370ExtraWinWorker>()
             .Named<IWorker>("Slot370_Popup_ExtraWin_ProcessWin")
             .InstancePerLifetimeScope();

            // Registered through a lambda, so the named Slot370ExtraWinWorker is resolved from the
            // same lifetime scope as the composite that wraps it.
            builder.Register(c => new CompositeSequenceWorker(
                new IWorker[]
                {
                    c.ResolveNamed<IWorker>("Slot370_Popup_ExtraWin_ProcessWin"),
                })).Named<IWorker>("ExtraWin")
                .InstancePerLifetimeScope();
        }
    }
}
