/*
 * Builds slot 237's scope from one config instance and slot 211's reel params. The chest wild ids
 * in that config drive the draw order, the landed icons and the landing animator, so changing them
 * changes all three. The accumulator progress is a tree of per-scope steps. At the head of a
 * sequence, icon animation, fly and substitution are grouped together. The sequence then runs
 * accumulator update, state, win and activate steps and removes substituted icons. The sound step
 * is grouped beside the whole sequence.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot237.Jackpot;
using TelmeRia.Slot.Slot.Slot237.KeyIndicator;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot237.Progress.Replace;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 237 (a multi engine slot): its config, params, jackpot panel, good fortune, key progression
    /// indicator, total win, sounds, landing animations, and the progress of its accumulators (wilds fly to them).
    /// </summary>
    public class Slot237BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Private constant passed to LoadCustomConfig, so no derived module can change which
        /// config is loaded.
        /// </summary>
        private const int MachineId = 237;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Adds the paytable module's registrations to this builder after the base module's.
            builder.RegisterModule<Shared.Popups.Paytable.PaytableModule>();

            // One instance per scope serves Slot237Config and all three interfaces, so every
            // consumer reads the same values. It is registered after base.Load, so it is the
            // IJackpotConfig the jackpot component below receives.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot237Config>(MachineId))
                .AsSelf()
                .As<IJackpotConfig>()
                .As<ISlot237KeyIndicatorConfig>()
                .As<ISlot237ChestConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => PostConstructionFactory.Create(() => new Slot.Slot211.Slot211SlotParams())) // the reels of slot 211, whose jackpot 237 reuses (guess)
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Its total win animation counts on the footer's total win (guess: the shared footer with total win).
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineDefaultReelEngineComponent(0)).InstancePerLifetimeScope();
            builder.RegisterType<Slot237TotalWinAnimationComponent>().InstancePerLifetimeScope();
            // The sound names are slot 211's (guess).
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_fs", "reels_spin"))
                .InstancePerLifetimeScope();
            // ToList copies the config's chest wild ids into a new list for the draw order
            // component.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot237Config>().ChestWildIds.ToList()))
                .InstancePerLifetimeScope();
            // Both values are read from the same config instance when the component is created,
            // once per scope.
            builder.Register(c => new Slot237GoodFortuneComponent(c.Resolve<Slot237Config>().GoodFortuneProbability,
                    c.Resolve<Slot237Config>().GoodFortuneMinimalWinMultiplier))
                .InstancePerLifetimeScope();

            // The wilds that fly to the accumulators land with their animation (guess: as slot 238's landing icons).
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Uses the same chest wild ids as the landing animator below. Only the anim animation
            // is given, with no anticipation argument.
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot237Config>().ChestWildIds.ToList(), "anim"))
                .InstancePerLifetimeScope();
            // Registered as ILandingAnimator. A request for all animators of that service gets
            // this one together with any others in the scope.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false,
                    c.Resolve<Slot237Config>().ChestWildIds.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot237KeyProgressionIndicatorComponent>().InstancePerLifetimeScope();
            // Receives the jackpot progressive ids and, as IJackpotConfig, the same Slot237Config
            // instance, along with the game state machine.
            builder.Register(c => new Slot237JackpotComponent(c.Resolve<Slot237Config>().JackpotProgressiveIds,
                    c.Resolve<IJackpotConfig>(), c.Resolve<IGameStateMachine<SpinResponse>>()))
                .InstancePerLifetimeScope();

            // One accumulator per chest progressive (three, as the config's ids; guess as slot 286).
            builder.RegisterType<Slot237ProgressAccumulator>().WithParameter(TypedParameter.From(0)).As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            // These are three registrations of one service, told apart by the int passed by type.
            // A request for all ISlot237ProgressAccumulatorProgressData yields three separate
            // instances, 0, 1 and 2. A request for a single one gets the last registered, index 2.
            builder.RegisterType<Slot237ProgressAccumulator>().WithParameter(TypedParameter.From(1)).As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237ProgressAccumulator>().WithParameter(TypedParameter.From(2)).As<ISlot237ProgressAccumulatorProgressData>().InstancePerLifetimeScope();

            // ProgressController is closed over Slot237ProgressData, the same data type the
            // provider and the step tree use.
            builder.RegisterType<Slot237ProgressDataProvider>().As<IProgressDataProvider<Slot237ProgressData>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237SubstituteLogic>().As<ISubstituteLogic>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237IconReplaceRule>().As<IIconReplaceRule>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressController<Slot237ProgressData>>().As<IProgressController>().InstancePerLifetimeScope();

            // The bonus end, cancel, completion, restore and runner components are registered only
            // as themselves, one each per scope.
            builder.RegisterType<ProgressBonusEndedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCanceledComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCompletedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressRestoreComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressRunnerComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot237FlyProgressProcessor>().As<ISlot237FlyProgressProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237FlyProgressFactory>().As<ISlot237FlyProgressFactory>().InstancePerLifetimeScope();
            // Each step is registered as itself so the step tree can resolve it by concrete type.
            // Because steps are per scope, any other resolver of a step shares the instance placed
            // in the tree.
            builder.RegisterType<Slot237FlyProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237IconSubstitutionProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237IconAnimationProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorStateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorWinProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorActivateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237IconRemoveSubstitutedProgress>().InstancePerLifetimeScope();
            // The tree built from these steps is exposed as IProgress<Slot237ProgressData>.
            builder.RegisterType<Slot237SoundProgress>().InstancePerLifetimeScope();

            // The order is slot 286's, with slot 237's own steps.
            builder.Register(c => new CompositeParallelProgress<Slot237ProgressData>(
                    new CompositeSequenceProgress<Slot237ProgressData>(
                        new CompositeParallelProgress<Slot237ProgressData>(
                            c.Resolve<Slot237IconAnimationProgress>(),
                            c.Resolve<Slot237FlyProgress>(),
                            c.Resolve<Slot237IconSubstitutionProgress>()),
                        c.Resolve<Slot237AccumulatorUpdateProgress>(),
                        c.Resolve<Slot237AccumulatorStateProgress>(),
                        c.Resolve<Slot237AccumulatorWinProgress>(),
                        c.Resolve<Slot237AccumulatorActivateProgress>(),
                        c.Resolve<Slot237IconRemoveSubstitutedProgress>()),
                    c.Resolve<Slot237SoundProgress>()))
                .As<IProgress<Slot237ProgressData>>()
                .InstancePerLifetimeScope();
        }
    }
}
