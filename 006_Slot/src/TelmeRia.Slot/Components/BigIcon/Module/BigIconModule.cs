using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Processor;

namespace TelmeRia.Slot.Components.BigIcon.Module
{
    /// <summary>
    /// The big icons of a machine: found in the spin response, played over the reels in the "BigIcons" state (the footer
    /// busy meanwhile). The machine gives the control factory and may decorate the calculator or give its own controllers,
    /// processor or "BigIcons" worker.
    /// </summary>
    public class BigIconModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<BigIconHolder>().WithParameter(TypedParameter.From("stack_anim_pos")).InstancePerLifetimeScope();
            builder.RegisterType<BigIconCalculator>().As<IBigIconCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<BigIconController>().As<IBigIconController>().InstancePerLifetimeScope();
            builder.RegisterType<BigIconParallelProcessor>().As<IBigIconProcessor>().InstancePerLifetimeScope();

            builder.RegisterType<BigIconWorker>().InstancePerLifetimeScope();
            builder.RegisterType<FooterToBusySpinWorker>().InstancePerLifetimeScope();
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.Resolve<BigIconWorker>()
                })).Named<IWorker>("BigIcons").InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IWorker), (p, c) => c.ResolveNamed<IWorker>("BigIcons")))
                .WithParameter(TypedParameter.From("BigIcons"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
    }
}
