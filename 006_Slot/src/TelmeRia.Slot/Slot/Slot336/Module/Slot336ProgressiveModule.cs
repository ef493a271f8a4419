/*
 * Registers the Slot336 progressive feature in Autofac, every component per lifetime scope, so one
 * scope shares one instance of each. A single config object serves three interfaces, three
 * accumulators differ only by an int constructor argument, and the Slot237 progress data provider
 * and controller serve Slot336. The last registration assembles the leaf progress steps into one
 * composite exposed as IProgress<Slot237ProgressData>.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot326.Progressive;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.Features.Progression.Progress;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot336.Module
{
    public class Slot336ProgressiveModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One component exposing three services, so within a scope the Slot336 config
            // interface, the chest-config interface and the concrete type resolve to the same
            // object.
            builder.RegisterType<Slot336ProgressiveConfig>()
                .As<ISlot336ProgressiveConfig>()
                .As<ISlot237ChestConfig>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // These three are separate components differing only in the int constructor argument
            // 0, 1 or 2, so a scope holds three distinct accumulators; resolving
            // IEnumerable<ISlot237ProgressAccumulatorProgressData> yields all three, while
            // resolving the interface or concrete type alone returns the last registered, the one
            // with 2.
            builder.RegisterType<Slot336ProgressAccumulator>()
                .WithParameter(new TypedParameter(typeof(int), 0))
                .As<ISlot237ProgressAccumulatorProgressData>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ProgressAccumulator>()
                .WithParameter(new TypedParameter(typeof(int), 1))
                .As<ISlot237ProgressAccumulatorProgressData>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ProgressAccumulator>()
                .WithParameter(new TypedParameter(typeof(int), 2))
                .As<ISlot237ProgressAccumulatorProgressData>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336SubstituteIconsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot237ProgressDataProvider>()
                .As<IProgressDataProvider<Slot237ProgressData>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ProgressController<Slot237ProgressData>>()
                .As<IProgressController>()
                .InstancePerLifetimeScope();

            // Leaf steps are registered on their own so the composite below and other consumers in
            // the same scope get the same objects.
            builder.RegisterType<Slot336ProgressiveFreeSpinsEndedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasFlyProgressProcessor>().As<ISlot237FlyProgressProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FlyProgressFactory>().As<ISlot326FlyProgressFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FlyProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336SubstituteIconsProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorWinProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336AccumulatorActivateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorStateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336SoundProgress>().InstancePerLifetimeScope();

            // The outer parallel composite holds the sound step, the accumulator state step and a
            // sequence composite; that sequence receives, in order, a parallel composite of the
            // fly and substitute-icons steps, then the accumulator update, activate and win steps.
            builder.Register(c =>
                new CompositeParallelProgress<Slot237ProgressData>(
                    c.Resolve<Slot336SoundProgress>(),
                    c.Resolve<Slot237AccumulatorStateProgress>(),
                    new CompositeSequenceProgress<Slot237ProgressData>(
                        new CompositeParallelProgress<Slot237ProgressData>(
                            c.Resolve<Slot336FlyProgress>(),
                            c.Resolve<Slot336SubstituteIconsProgress>()),
                        c.Resolve<Slot336AccumulatorUpdateProgress>(),
                        c.Resolve<Slot336AccumulatorActivateProgress>(),
                        c.Resolve<Slot237AccumulatorWinProgress>())
                ))
                .As<IProgress<Slot237ProgressData>>()
                .InstancePerLifetimeScope();
        }
    }
}
