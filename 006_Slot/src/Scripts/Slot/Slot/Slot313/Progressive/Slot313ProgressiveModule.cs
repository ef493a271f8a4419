/*
 * Autofac module that registers the chest progress feature for this game: three accumulators, the
 * data provider, the substitution and replace rules, the controller, the bonus listeners and the
 * individual progress steps. The steps are combined into a single IProgress<Slot237ProgressData>.
 * The order is update, then state, then a parallel group of icon transition, fly, substitution and
 * win, then activation, substituted-icon removal and sound. Every registration gives one instance
 * per lifetime scope, so components resolved in the same scope share the same accumulators and
 * steps. The chest settings are read from Slot313Config, so resolving them needs that config in
 * the container.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot237.Progress.Replace;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using TelmeRia.Slot.Slot.Slot313.Config;
using TelmeRia.Slot.Slot.Slot313.Progress;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot313.Progressive
{
    public class Slot313ProgressiveModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registers three accumulators, given the indices 0, 1 and 2 as a typed int parameter.
            // Each is exposed as itself and as both base types. Resolving a collection of
            // ISlot237ProgressAccumulatorProgressData therefore yields all three, and that is the
            // list Slot313IconTransitionProgress receives. Resolving a single instance gets the
            // last one registered, with index 2.
            builder.RegisterType<Slot313ProgressAccumulator>()
                .WithParameter(TypedParameter.From(0))
                .AsSelf().As<Slot286ProgressAccumulator>().As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot313ProgressAccumulator>()
                .WithParameter(TypedParameter.From(1))
                .AsSelf().As<Slot286ProgressAccumulator>().As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot313ProgressAccumulator>()
                .WithParameter(TypedParameter.From(2))
                .AsSelf().As<Slot286ProgressAccumulator>().As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();

            builder.RegisterType<Slot237ProgressDataProvider>().As<IProgressDataProvider<Slot237ProgressData>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286SubstituteLogic>().As<ISubstituteLogic>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237IconReplaceRule>().As<IIconReplaceRule>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressController<Slot237ProgressData>>().As<IProgressController>().InstancePerLifetimeScope();

            builder.RegisterType<ProgressBonusEndedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCanceledComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCompletedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressRestoreComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressRunnerComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot286StateProgressAccumulator>().InstancePerLifetimeScope();            
            builder.RegisterType<Slot237AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237IconRemoveSubstitutedProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorActivateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237SoundProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286AccumulatorWinProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313FlyProgressProcessor>().As<ISlot237FlyProgressProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313FlyProgressFactory>().As<ISlot237FlyProgressFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313IconTransitionProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286FlyProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286IconSubstitutionProgress>().InstancePerLifetimeScope();

            // The composite is built by hand because it nests a parallel group inside the
            // sequence. Each step is resolved from the container, so it is the same scoped
            // instance used elsewhere in that scope.
            builder.Register(c =>
            {
                IProgress<Slot237ProgressData> progress = new CompositeSequenceProgress<Slot237ProgressData>(
                    c.Resolve<Slot237AccumulatorUpdateProgress>(),
                    c.Resolve<Slot286StateProgressAccumulator>(),
                    new CompositeParallelProgress<Slot237ProgressData>(c.Resolve<Slot313IconTransitionProgress>(), c.Resolve<Slot286FlyProgress>(), c.Resolve<Slot286IconSubstitutionProgress>(), c.Resolve<Slot286AccumulatorWinProgress>()),
                    c.Resolve<Slot237AccumulatorActivateProgress>(),
                    c.Resolve<Slot237IconRemoveSubstitutedProgress>(),
                    c.Resolve<Slot237SoundProgress>()
                );
                
                return progress;
            }).As<IProgress<Slot237ProgressData>>().InstancePerLifetimeScope();

            // ISlotSwitcher is bound to Slot313EmptySlotSwitcher, which
            // Slot313IconTransitionProgress uses to pick the reel engine by the current mode.
            builder.RegisterType<Slot313EmptySlotSwitcher>().As<ISlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            
            // The chest config is taken from the resolved Slot313Config and exposed both as
            // ISlot237ChestConfig and as its own type.
            builder.Register(c => c.Resolve<Slot313Config>().Chest).As<ISlot237ChestConfig>().AsSelf().InstancePerLifetimeScope();
        }
    }
}
