/*
 * Wires up Slot366 progression in Autofac, mostly reusing Slot237 progress types and Slot336
 * workers. Every component lives once per lifetime scope, so the steps, accumulators and fly
 * helpers resolved within one scope share instances. RegisterClasses registers the data provider,
 * controller, three accumulators and the step objects, then builds one composite progress from
 * five steps. RegisterWorkers adds three workers keyed by the names in Workers.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot336.Features.Progression.Workers;
using TelmeRia.Slot.Slot.Slot366.Features.Progression;
using TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    public class Slot366ProgressionModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisterClasses(builder);
            RegisterWorkers(builder);
        }

        private void RegisterClasses(ContainerBuilder builder)
        {
            builder.RegisterType<Slot237ProgressDataProvider>().As<IProgressDataProvider<Slot237ProgressData>>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressController<Slot237ProgressData>>().As<IProgressController>().InstancePerLifetimeScope();

            // The same accumulator type is registered three times, each with a different int
            // constructor argument; resolving the interface as a collection yields all three,
            // while a single resolve returns the last registration, built with 2.
            builder.RegisterType<Slot366ProgressAccumulator>().WithParameter(TypedParameter.From(0)).As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366ProgressAccumulator>().WithParameter(TypedParameter.From(1)).As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366ProgressAccumulator>().WithParameter(TypedParameter.From(2)).As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            
            // These step types are registered as themselves, without an interface, so the lambda
            // below can resolve them by concrete class; removing any of them makes that Resolve
            // call fail.
            builder.RegisterType<Slot366AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorWinProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorActivateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorStateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366FlyProgress>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366FlyProgressProcessor>().As<ISlot237FlyProgressProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366FlyHolderProvider>().As<ISlot366FlyHolderProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366FlyProgressFactory>().As<ISlot366FlyProgressFactory>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366ManualProgressionChangeProcessor>().InstancePerLifetimeScope();
            // The composite receives its five steps in the order state, fly, accumulator update,
            // activate, win; changing the argument order changes the order it holds them in.
            builder.Register((c) => new CompositeSequenceProgress<Slot237ProgressData>(
                    c.Resolve<Slot237AccumulatorStateProgress>(),
                    c.Resolve<Slot366FlyProgress>(),
                    c.Resolve<Slot366AccumulatorUpdateProgress>(),
                    c.Resolve<Slot237AccumulatorActivateProgress>(),
                    c.Resolve<Slot237AccumulatorWinProgress>()
                    ))
                .As<IProgress<Slot237ProgressData>>()
                .InstancePerLifetimeScope();
        }
        
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Workers are registered as named services, so they can be found only by resolving
            // IWorker with one of the Workers names, not by plain type.
            builder.RegisterType<Slot336MaasRestoreProgressionWorker>().Named<IWorker>(Workers.ProgressionRestoreWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasUpdateProgressionWorker>().Named<IWorker>(Workers.ProgressionUpdateWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot366ShowAwardedProgressionWorker>().Named<IWorker>(Workers.ManualProgressionChangeWorker)
                .InstancePerLifetimeScope();
        }
    
        /// <summary>
        /// Name keys shared between the registrations above and any code that resolves the workers;
        /// a key that differs by even one character will not match.
        /// </summary>
        public static class Workers
        {
            public const string ProgressionRestoreWorker = "ProgressionRestoreWorker";
            public const string ProgressionUpdateWorker = "ProgressionUpdateWorker";
            public const string ManualProgressionChangeWorker = "ManualProgressionChangeWorker";
        }
    }
}
