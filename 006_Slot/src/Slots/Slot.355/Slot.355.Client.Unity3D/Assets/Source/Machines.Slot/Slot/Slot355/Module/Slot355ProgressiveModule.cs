/*
 * Builds Slot 355's progress pipeline on the Slot237 progress data types. It registers the data
 * provider, the controller, two accumulators, the progress steps and the fly and explosion
 * processors, each shared within a lifetime scope. A composite runs four progress steps in a fixed
 * sequence.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot355.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Features.Progression;
using TelmeRia.Slot.Slot.Slot355.Features.Progression.Progress;

namespace TelmeRia.Slot.Slot.Slot355.Module
{
	public class Slot355ProgressiveModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<Slot237.Progress.Data.Slot237ProgressDataProvider>()
				   .As<IProgressDataProvider<Slot237.Progress.Data.Slot237ProgressData>>()
				   .InstancePerLifetimeScope();

			builder.RegisterType<ProgressController<Slot237.Progress.Data.Slot237ProgressData>>()
				   .As<IProgressController>()
				   .InstancePerLifetimeScope();

			// There are two accumulator registrations, built with the integer 0 and 1. Resolving a
			// collection of ISlot237ProgressAccumulatorProgressData yields both. Under Autofac's
			// default, a single resolve returns the last one registered, which is the instance
			// built with 1.
			builder.RegisterType<Slot355ProgressAccumulator>().WithParameter(TypedParameter.From(0))
				   .AsSelf()
				   .As<ISlot237ProgressAccumulatorProgressData>()
				   .InstancePerLifetimeScope();
			builder.RegisterType<Slot355ProgressAccumulator>().WithParameter(TypedParameter.From(1))
				   .AsSelf()
				   .As<ISlot237ProgressAccumulatorProgressData>()
				   .InstancePerLifetimeScope();
			builder.RegisterType<Slot355AccumulatorUpdateProgress>().InstancePerLifetimeScope();
			builder.RegisterType<Slot237AccumulatorWinProgress>().InstancePerLifetimeScope();
			builder.RegisterType<Slot237AccumulatorActivateProgress>().InstancePerLifetimeScope();
			builder.RegisterType<Slot237AccumulatorStateProgress>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355FlyProgress>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355FlyProgressProcessor>().As<ISlot237FlyProgressProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355FlyProgressFactory>().As<ISlot355FlyProgressFactory>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355ExplosionProgressProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355FreeSpinsExplosionTransitionController>().InstancePerLifetimeScope();

			// The steps run in this order: state, fly, accumulator update, then activate.
			// Reordering the arguments changes the order in which progress plays.
			builder.Register(c => new CompositeSequenceProgress<Slot237.Progress.Data.Slot237ProgressData>(
								 c.Resolve<Slot237AccumulatorStateProgress>(),
								 c.Resolve<Slot355FlyProgress>(),
								 c.Resolve<Slot355AccumulatorUpdateProgress>(),
								 c.Resolve<Slot237AccumulatorActivateProgress>()
							 ))
				   .As<IProgress<Slot237.Progress.Data.Slot237ProgressData>>()
				   .InstancePerLifetimeScope();
		}
	}
}
