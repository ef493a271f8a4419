/*
 * Registers slot 277's progress pipeline with Autofac, each part once per lifetime scope. The data
 * provider and the generic ProgressController are built over 237's Slot237ProgressData. A
 * composite progress is built from the activation step alone. Slot277ProgressWorker is bound to
 * the "Progression" state through a WorkerStateMachineController. The bonus-ended, canceled,
 * completed and restore components are registered as their own types only.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot277.Progress;
using TelmeRia.Slot.Slot.Slot277.Progress.Controllers;
using TelmeRia.Slot.Slot.Slot277.Progress.Workers;

namespace TelmeRia.Slot.Slot.Slot277.Modules
{
    /// <summary>
    /// Slot 277's progression (the chests the wilds fill): its data and controller, the progress it shows (the chests'
    /// activation; no chest accumulators are registered, a guess), the Progression state's update and the components
    /// that update it after a bonus and at start.
    /// </summary>
    public class Slot277ProgressionModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot237ProgressDataProvider>().As<IProgressDataProvider<Slot237ProgressData>>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressController<Slot237ProgressData>>().As<IProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277AccumulatorActivateProgress>().InstancePerLifetimeScope();
            // The composite is the only IProgress<Slot237ProgressData> registered here, and it
            // holds just Slot277AccumulatorActivateProgress. Any further progress step for this
            // data has to be passed into this constructor call.
            builder.Register(c => new CompositeSequenceProgress<Slot237ProgressData>(c.Resolve<Slot277AccumulatorActivateProgress>()))
                .As<TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot237ProgressData>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277ProgressAppearingController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot277ProgressWorker>().InstancePerLifetimeScope();
            // The controller is exposed only as IStateMachineStateController, so other modules can
            // add their own for other states, as the scatter module does for "Scatter". The string
            // names the state this worker is tied to.
            builder.Register(c => new WorkerStateMachineController(
                    c.Resolve<Slot277ProgressWorker>(),
                    c.Resolve<Slots.Common.StagesBase.IStageHolder>(),
                    "Progression"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // These are registered as self only, not as any interface, so they can only be
            // resolved by their concrete types.
            builder.RegisterType<ProgressBonusEndedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCanceledComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCompletedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressRestoreComponent>().InstancePerLifetimeScope();
        }
    }
}
