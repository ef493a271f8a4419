/*
 * Registers the progressive chest feature with Autofac, one instance per lifetime scope. Five
 * accumulators with ids 0 to 4 share the same progress-data interface, so resolving a collection
 * of it yields all five. A progress update runs the fly, state, update, win and activate steps one
 * after another, with sound running alongside. The chest config comes from the Slot326 config, and
 * the slot switcher and condition registrar reuse Slot313 types.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot313;
using TelmeRia.Slot.Slot.Slot313.Progressive;
using TelmeRia.Slot.Slot.Slot326.Components;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne;
using Module = Autofac.Module;

namespace TelmeRia.Slot.Slot.Slot326.Progressive
{
    public class Slot326ProgressiveModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each registration passes its id as the int constructor argument; because all five
            // are also AsSelf, resolving the concrete type alone gets the last one, id 4, under
            // Autofac's last-registration-wins rule.
            builder.RegisterType<Slot326ProgressAccumulator>().AsSelf()
                .WithParameter(TypedParameter.From(0))
                .As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326ProgressAccumulator>().AsSelf()
                .WithParameter(TypedParameter.From(1))
                .As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326ProgressAccumulator>().AsSelf()
                .WithParameter(TypedParameter.From(2))
                .As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326ProgressAccumulator>().AsSelf()
                .WithParameter(TypedParameter.From(3))
                .As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326ProgressAccumulator>().AsSelf()
                .WithParameter(TypedParameter.From(4))
                .As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();

            builder.RegisterType<Slot237ProgressDataProvider>().As<IProgressDataProvider<Slot237ProgressData>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ProgressController<Slot237ProgressData>>().As<IProgressController>()
                .InstancePerLifetimeScope();

            // Bonus ending uses the slot-specific component, while cancel and completion use the
            // shared ones.
            builder.RegisterType<Slot326ProgressiveBonusEndedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCanceledComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCompletedComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ProgressRestoreComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressRunnerComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot237AccumulatorStateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorActivateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237SoundProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorWinProgress>().InstancePerLifetimeScope();

            // Built by lambda because the delay comes from config; it is registered only as its
            // own type and is not part of the composite below.
            builder.Register(c =>
                    new Slot326DelayProgressProcessor(c.Resolve<IFramePulse>(),
                        c.Resolve<Slot326ProgressiveConfig>().UpdateCoinsAnimationTimer))
                .InstancePerLifetimeScope();
            // The fly processor and its control factory are registered under interfaces, which is
            // how Slot237FlyProgress can reach the Slot326 versions.
            builder.RegisterType<Slot326FlyProgressProcessor>().As<ISlot237FlyProgressProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326FlyProgressFactory>().As<ISlot326FlyProgressFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237FlyProgress>().InstancePerLifetimeScope();

            // The sequence fixes the order: the coin flies first, then state, update, win and
            // activate run in turn, while the sound step runs in parallel with the whole sequence.
            builder.Register(c =>
                    new CompositeParallelProgress<Slot237ProgressData>(
                        new CompositeSequenceProgress<Slot237ProgressData>(
                            c.Resolve<Slot237FlyProgress>(),
                            c.Resolve<Slot237AccumulatorStateProgress>(),
                            c.Resolve<Slot237AccumulatorUpdateProgress>(),
                            c.Resolve<Slot237AccumulatorWinProgress>(),
                            c.Resolve<Slot237AccumulatorActivateProgress>()),
                        c.Resolve<Slot237SoundProgress>()))
                .As<IProgress<Slot237ProgressData>>().InstancePerLifetimeScope();

            // The Chest section of Slot326Config is exposed as its own type and as the chest
            // config interface the accumulators take.
            builder.Register(c => c.Resolve<Slot326Config>().Chest).AsSelf()
                .As<ISlot237ChestConfig>().InstancePerLifetimeScope();

            // Slot313 types stand in for this slot's switcher and condition registrar.
            builder.RegisterType<Slot313EmptySlotSwitcher>().As<ISlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313ConditionRegistrar>().As<Core.Conditions.IConditionRegistrar>().InstancePerLifetimeScope();
        }
    }
}
