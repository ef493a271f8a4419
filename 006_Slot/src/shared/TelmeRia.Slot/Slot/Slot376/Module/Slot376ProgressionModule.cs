/*
 * Wires progression for this slot on top of the shared progress types. It registers a data
 * provider and controller for the shared progress data, three accumulators, the progress steps and
 * fly progress helpers, and the workers that restore and update progression. Nearly every
 * registration is per lifetime scope, so each scope builds its own set, and the parts share state
 * within that scope. One composite progress groups five steps over the same progress data, and one
 * composite restore worker combines the restore worker with a buy-bonus worker.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot376.Features.Progression;
using TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly;
using TelmeRia.Slot.Slot.Slot376.Features.Progression.Workers;

namespace TelmeRia.Slot.Slot.Slot376.Module;

public class Slot376ProgressionModule : Autofac.Module
{
    /// <summary>
    /// These names are used to register and resolve the workers; resolving a name that was never
    /// registered throws at resolution time.
    /// </summary>
    public static class Workers
    {   
        public const string ProgressionRestoreWorker = "ProgressionRestoreWorker";
        public const string ProgressionUpdateWorker = "ProgressionUpdateWorker";
        public const string CompositeProgressionRestoreWorker = "CompositeProgressionRestoreWorker";
    }
    
    protected override void Load(ContainerBuilder builder)
    {
        RegisterClasses(builder);
        RegisterWorkers(builder);
    }

    private void RegisterClasses(ContainerBuilder builder)
    {
        builder.RegisterType<Slot237ProgressDataProvider>()
            .As<IProgressDataProvider<Slot237ProgressData>>()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<ProgressController<Slot237ProgressData>>()
            .As<IProgressController>()
            .InstancePerLifetimeScope();

        // The three registrations of this type differ only in the int constructor argument: 0, 1
        // and 2. Resolving an IEnumerable of the interface yields all three. Resolving the
        // interface or the type alone yields the last one registered, which is the one built with
        // 2.
        builder.RegisterType<Slot376ProgressAccumulator>()
            .WithParameter(new TypedParameter(typeof(int), 0))
            .As<ISlot237ProgressAccumulatorProgressData>()
            .AsSelf()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<Slot376ProgressAccumulator>()
            .WithParameter(new TypedParameter(typeof(int), 1))
            .As<ISlot237ProgressAccumulatorProgressData>()
            .AsSelf()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<Slot376ProgressAccumulator>()
            .WithParameter(new TypedParameter(typeof(int), 2))
            .As<ISlot237ProgressAccumulatorProgressData>()
            .AsSelf()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot376AccumulatorUpdateProgress>()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<Slot376AccumulatorWinProgress>()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<Slot237AccumulatorActivateProgress>()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<Slot237AccumulatorStateProgress>()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<Slot376FlyProgress>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot376FlyProgressProcessor>()
            .As<ISlot237FlyProgressProcessor>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot376FlyProgressHolderProvider>()
            .As<ISlot376FlyHolderProvider>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot376FlyProgressFactory>()
            .As<ISlot376FlyProgressFactory>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot376ManualProgressionChangeProcessor>()
            .InstancePerLifetimeScope();

        // This is built by a lambda so that the five steps are resolved from the same scope and
        // passed in this array order.
        builder.Register(c => new CompositeParallelProgress<Slot237ProgressData>(
            new IProgress<Slot237ProgressData>[] {
                c.Resolve<Slot237AccumulatorStateProgress>(),
                c.Resolve<Slot376FlyProgress>(),
                c.Resolve<Slot376AccumulatorUpdateProgress>(),
                c.Resolve<Slot237AccumulatorActivateProgress>(),
                c.Resolve<Slot376AccumulatorWinProgress>(),
            }))
            .As<IProgress<Slot237ProgressData>>()
            .InstancePerLifetimeScope();
    }

    private void RegisterWorkers(ContainerBuilder builder)
    {
        // This is a named registration only, so the worker is reachable by its name but not as a
        // plain IWorker.
        builder.RegisterType<Slot376MaasRestoreProgressionWorker>()
            .Named<IWorker>(Workers.ProgressionRestoreWorker)
            .InstancePerLifetimeScope();

        // The buy-bonus worker is resolved by name, so a worker named
        // BuyBonusEnableSpinButtonWorker must be registered in the container, or resolving this
        // composite fails.
        builder.Register(c => new CompositeSeriesWorker(
                c.ResolveNamed<IWorker>(Workers.ProgressionRestoreWorker),
                c.ResolveNamed<IWorker>("BuyBonusEnableSpinButtonWorker")
            ))
            .Named<IWorker>(Workers.CompositeProgressionRestoreWorker)
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot376MaasUpdateProgressionWorker>()
            .Named<IWorker>(Workers.ProgressionUpdateWorker)
            .InstancePerLifetimeScope();
    }
}
