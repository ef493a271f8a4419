using Autofac;
using System.Linq;
using Autofac.Core;
using Monosyne;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Factory;
using TelmeRia.Slot.Components.BigIcon.Processor;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Components.BigIcon.Module
{
    /// <summary>
    /// The big icons of a machine: found in the spin response, played over the reels in the "BigIcons" state (the footer
    /// busy meanwhile). The stacks come from the spin response's super stacks (the wilds as the slot params name them) and the
    /// icons from the common control factory; a machine may give its own detector or factory, decorate the calculator or
    /// give its own controllers, processor or "BigIcons" worker.
    /// </summary>
    public class BigIconModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<BigIconHolder>().WithParameter(TypedParameter.From("stack_anim_pos")).InstancePerLifetimeScope();
            builder.RegisterType<BigIconCalculator>().As<IBigIconCalculator>().InstancePerLifetimeScope();
            builder.Register(c => new ResponseSuperStackDetector(
                    new Size(c.Resolve<IGraphicsSlotParams>().ReelCount, c.Resolve<IGraphicsSlotParams>().LineCount),
                    c.Resolve<IGraphicsSlotParams>().WildIcons.Select(i => i.IconIndex).ToList()))
                .As<ISuperStackProvider>().InstancePerLifetimeScope();
            builder.RegisterType<BigIconControlFactory>().As<IBigIconControlFactory>().InstancePerLifetimeScope();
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
