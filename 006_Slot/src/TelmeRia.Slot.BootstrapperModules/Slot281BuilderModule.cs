/*
 * Registers, in an Autofac container, the services that make up slot 281. It reuses Slot273
 * configuration, animation, jackpot and progress types, and adds Slot281 replacements for some of
 * them. One Slot273Config is loaded per lifetime scope using the current slot id. Its sections are
 * then exposed as separate services, so most other registrations read their settings from that one
 * shared object. Every registration is per lifetime scope, and each lambda runs only when its
 * service is first resolved, so the order of registrations does not set the order of construction.
 * Where a service is registered twice, a plain resolve gets the later registration, and a
 * collection resolve gets both.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.Slot273;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Chest;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FakeReel;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Paytable;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot125.Animations;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot237.Animations;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot273;
using TelmeRia.Slot.Slot.Slot273.Animations;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;
using TelmeRia.Slot.Slot.Slot273.Footer;
using TelmeRia.Slot.Slot.Slot273.FreeSpins;
using TelmeRia.Slot.Slot.Slot273.Jackpot;
using TelmeRia.Slot.Slot.Slot273.LandingAnimator;
using TelmeRia.Slot.Slot.Slot273.Paytable;
using TelmeRia.Slot.Slot.Slot273.Progress.Component;
using TelmeRia.Slot.Slot.Slot273.Progress.Workers;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot273.Progress;
using TelmeRia.Slot.Slot.Slot273.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot273.ScatterGame;
using TelmeRia.Slot.Slot.Slot273.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot281;
using TelmeRia.Slot.Slot.Slot281.Bonus;
using TelmeRia.Slot.Slot.Slot281.Progress;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.SlotCommon.Slot237;
using Slots.Common.ExternalBonus;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module that extends the multi-engine builder module. Its only member is the Load
    /// override, which adds the slot 281 registrations on top of those of the base class.
    /// </summary>
    public class Slot281BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Called by Autofac once while the container is being built. Everything here is a
        /// registration, and no instance is created until something resolves it.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that the registrations below come after the base ones. Under Autofac's
            // default, a later registration of the same service is what a single resolve returns,
            // so a service registered both in the base and here resolves to the version made here.
            base.Load(builder);

            // The lambda runs on the first resolve of Slot273Config within a scope, and it reads
            // CurrentSlotId at that moment. The id must therefore be set before anything in the
            // scope needs configuration. The loaded object is then cached and shared by every
            // section registration below.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot273Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                   .InstancePerLifetimeScope();

            // Generic over SpinResponse, the same response type that the state machine behaviour
            // and the jackpot component use further down.
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();

            // Exposed only through IStateMachineBehavior, so it is reached by code that resolves
            // that interface rather than by its concrete type.
            builder.RegisterType<ExtraWinBeforeBonusStateMachineBehaviour<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Whoever asks for BaseGameLogicComponent in this scope gets a
            // NewGameStateMachineComponent.
            builder.RegisterType<NewGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FeatureBetMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();
            // Construction is wrapped in a delegate handed to PostConstructionFactory.Create. Its
            // arguments come from the Regular and FreeSpins registrations below. Because of this,
            // resolving IGraphicsSlotParams also triggers loading of Slot273Config if it has not
            // been loaded yet.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot273SlotParams(c.Resolve<Slot273RegularConfig>(),
                                                                                             c.Resolve<Slot273FreeSpinsConfig>(),
                                                                                             c.Resolve<IConditionProvider>()))).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // Each line publishes one property of the shared Slot273Config as its own service.
            // Consumers can then depend on a single section, for example Slot273FreeSpinsConfig,
            // instead of on the whole configuration. The section objects are the same instances
            // held by the config.
            builder.Register(c => c.Resolve<Slot273Config>().Regular).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot273Config>().FreeSpins).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot273Config>().FakeReelConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot273Config>().ScatterGame).InstancePerLifetimeScope();
            // AsSelf plus two interfaces means all three service types resolve to the same
            // Switcher object within a scope.
            builder.Register(c => c.Resolve<Slot273Config>().Switcher).AsSelf().As<ISlot273FeatureBetIndicatorConfig>().As<ISlot273IndicatorStatesConfig>().InstancePerLifetimeScope();
            // Registered only as IJackpotConfig, which is the type that the
            // Slot273JackpotComponent lambda resolves.
            builder.Register(c => c.Resolve<Slot273Config>().JackpotConfig).As<IJackpotConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot273Config>().JackpotPanelConfig).As<ISlot273JackpotPanelConfig>().InstancePerLifetimeScope();
            // A single ChestConfig object answers for both the Slot237 and the Slot273 chest
            // config interfaces.
            builder.Register(c => c.Resolve<Slot273Config>().ChestConfig).As<ISlot237ChestConfig>().As<ISlot273ChestConfig>().InstancePerLifetimeScope();
            // The four animation registrations below each map a game-specific subclass onto a
            // shared base type. Any resolve of that base type in this scope yields the subclass
            // named here.
            builder.RegisterType<Slot125RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();

            builder.Register(c => new Slot273ParametricSingleLandingAnimationComponent(c.Resolve<IMultiReelEngine>(),
                                                                                       false,
                                                                                       (int) SlotIcon.WD,
                                                                                       new[] {1, 1, 1, 1, 1},
                                                                                       c.Resolve<Slot273FreeSpinsConfig>().LandingIcons.ToArray()))
                   .As<ILandingAnimator>().InstancePerLifetimeScope();

            // Same arguments as the single variant above, plus the ReelEngineIndexes from the free
            // spins section, which is read from the shared config when this animator is resolved.
            builder.Register(c => new Slot273ParametricLandingAnimationComponent(c.Resolve<IMultiReelEngine>(),
                                                                                 c.Resolve<Slot273FreeSpinsConfig>().ReelEngineIndexes,
                                                                                 false,
                                                                                 (int) SlotIcon.WD,
                                                                                 new[] {1, 1, 1, 1, 1},
                                                                                 c.Resolve<Slot273FreeSpinsConfig>().LandingIcons.ToArray())).As<ILandingAnimator>()
                   .InstancePerLifetimeScope();

            // Gets the Slot221BetManager instance registered below, because that type is what
            // resolves as FeatureBetFeatureManager in this scope.
            builder.Register((c) =>
                                 new Slot273WildSingleLandingAnimationComponent(c.Resolve<IMultiReelEngine>(),
                                                                                c.Resolve<FeatureBetFeatureManager>(),
                                                                                false,
                                                                                new[] {(int) SlotIcon.Wild}))
                   .As<ILandingAnimator>()
                   .InstancePerLifetimeScope();
            builder.Register(c => new Slot273WildLandingAnimationComponent(c.Resolve<FeatureBetFeatureManager>(),
                                                                           c.Resolve<IMultiReelEngine>(),
                                                                           c.Resolve<Slot273FreeSpinsConfig>().ReelEngineIndexes,
                                                                           false,
                                                                           new[] {(int) SlotIcon.Wild}))
                   .As<ILandingAnimator>()
                   .InstancePerLifetimeScope();
            // Gets the LandingIcons collection as it is, not copied with ToArray, together with
            // the fixed strings "anim" and "anticipation".
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot273FreeSpinsConfig>().LandingIcons,
                                                          "anim",
                                                          new[] {"anticipation"}))
                   .InstancePerLifetimeScope();

            // Registered only as its own type, so it is obtained by resolving
            // CompositeLandingAnimatorComponent directly.
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();

            // Replaces DefaultIconModelComponent for the whole scope with the multi-engine right
            // icon model.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                   .As<DefaultIconModelComponent>()
                   .InstancePerLifetimeScope();

            // Built with a one-element list holding 1.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int> {1}))
                   .InstancePerLifetimeScope();

            // The footer is closed over FooterWithFsModeConfiguration and exposed as
            // FooterComponent, so any resolve of FooterComponent gets this type.
            builder.RegisterType<FooterWithGameStateMachine<FooterWithFsModeConfiguration>>()
                   .As<FooterComponent>()
                   .InstancePerLifetimeScope();

            // Both total-win animation types are registered as themselves, so both can exist side
            // by side in the same scope.
            builder.RegisterType<Slot237TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273TotalWinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot273ConditionRegistrar>().As<IConditionRegistrar>()
                   .InstancePerLifetimeScope();
            // The module instance is set up through its BonusGameType property, which here is the
            // Slot281 external bonus type.
            builder.RegisterModule(new DefaultBonusGameTypeModifierModule { BonusGameType = ExternalBonusGameType.Slot281 });

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot203JackpotTooltipComponent>()
                .InstancePerLifetimeScope();

            // One Slot221BetManager per scope stands in for FeatureBetFeatureManager, for
            // GameFeatureManager and for itself. The landing animators, the jackpot component and
            // the good fortune component therefore all share the same bet manager state.
            builder.RegisterType<Slot221BetManager>()
                .As<FeatureBetFeatureManager>()
                .AsSelf()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot273SlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273SwitcherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ConditionalWelcomeSoundComponent>()
                .InstancePerLifetimeScope();

            // These switcher, accumulator, feature-bet and scatter types are registered as
            // themselves only, for direct resolution by concrete type.
            builder.RegisterType<Slot273IconsSwitcherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273FreeSpinsAccumulatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273FeatureBetComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273FeatureBetPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273FreeSpinsAccumulatorController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273FreeSpinsCounterSwitchController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273ScatterGameSelectorComponent>().InstancePerLifetimeScope();

            // Only the icon enumerator is remapped to a base type, IconEnumeratorComponent. The
            // other icon and fake-reel types are resolved by their concrete type.
            builder.RegisterType<Slot273IconsCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273IconsSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273FakeReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273FakeReelsComponent>().InstancePerLifetimeScope();

            // Replaces RandomSlotSoundsComponent in this scope with the conditional variant.
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // Gets the scope's SlotStateListenerComponent and two fixed sound names.
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot281JackpotPanelConfig>()
                   .As<ISlot273JackpotPanelConfig>()
                   .InstancePerLifetimeScope();

            // Enumerable.Range(2, 5) starts at 2 and counts five values, so the component receives
            // {2, 3, 4, 5, 6}. The state machine is resolved with the same SpinResponse type used
            // by the other generic registrations in this module.
            builder.Register(c => new Slot273JackpotComponent(Enumerable.Range(2, 5).ToArray(),
                                                              c.Resolve<IJackpotConfig>(),
                                                              c.Resolve<IGameStateMachine<SpinResponse>>(),
                                                              c.Resolve<FeatureBetFeatureManager>()))
                   .InstancePerLifetimeScope();

            // The probability and the minimal win multiplier are read from the Regular section
            // when the component is first resolved, and then kept for the rest of the scope.
            builder.Register(c => new Slot273GoodFortuneComponent(c.Resolve<FeatureBetFeatureManager>(),
                                                                  c.Resolve<Slot273RegularConfig>().GoodFortuneProbability,
                                                                  c.Resolve<Slot273RegularConfig>().GoodFortuneMinimalWinMultiplier)).InstancePerLifetimeScope();

            // Any resolve of IPaytableController gets the Slot273 paytable controller.
            builder.RegisterType<Slot273PaytableController>()
                   .As<IPaytableController>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<PaytableListenerComponent>()
                .InstancePerLifetimeScope();

            // The fly-progress processor comes from Slot237, and its factory is a Slot281 type
            // registered under the Slot237 factory interface.
            builder.RegisterType<Slot237FlyProgressProcessor>()
                .As<ISlot237FlyProgressProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot281FlyProgressFactory>()
                .As<ISlot237FlyProgressFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot281AccumulatorStateProgress>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot281AccumulatorUpdateProgress>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot281AccumulatorWaitProgress>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot281FlyProgress>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot281ConditionRegistrar>().As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            // TypedParameter.From<int>(0) supplies 0 to the accumulator's constructor parameter of
            // type int. One instance per scope answers both the Slot237 and the Slot273 progress
            // data interfaces.
            builder.RegisterType<Slot281ProgressAccumulator>()
                .WithParameter(TypedParameter.From<int>(0))
                .As<ISlot237ProgressAccumulatorProgressData>()
                .As<ISlot273ProgressAccumulatorProgressData>()
                .InstancePerLifetimeScope();
            // Builds the progress tree for Slot237ProgressData. The outer parallel composite holds
            // a sequence composite and the sound progress. The sequence receives, in this order:
            // icon animation, fly, accumulator state, a nested parallel of reels shadow and
            // accumulator win, accumulator activate, Slot281 accumulator update, and accumulator
            // wait. Every leaf is the per-scope instance registered below, so other components
            // that resolve those types share the same objects.
            builder.Register(c => new CompositeParallelProgress<Slot237ProgressData>(new IProgress<Slot237ProgressData>[]
                                                                                    {
                                                                                        new CompositeSequenceProgress<Slot237ProgressData>(new IProgress<Slot237ProgressData>[]
                                                                                                                                           {
                                                                                                                                               c
                                                                                                                                                   .Resolve<
                                                                                                                                                       Slot273IconAnimationProgress
                                                                                                                                                   >(),
                                                                                                                                               c
                                                                                                                                                   .Resolve<
                                                                                                                                                       Slot281FlyProgress
                                                                                                                                                   >(),
                                                                                                                                               c
                                                                                                                                                   .Resolve<
                                                                                                                                                       Slot281AccumulatorStateProgress
                                                                                                                                                   >(),
                                                                                                                                               new
                                                                                                                                                   CompositeParallelProgress<
                                                                                                                                                       Slot237ProgressData
                                                                                                                                                   >(new IProgress<
                                                                                                                                                           Slot237ProgressData
                                                                                                                                                       >[]
                                                                                                                                                     {
                                                                                                                                                         c
                                                                                                                                                             .Resolve<
                                                                                                                                                                 Slot273ReelsShadowProgress
                                                                                                                                                             >()
                                                                                                                                                             ,
                                                                                                                                                         c
                                                                                                                                                             .Resolve<
                                                                                                                                                                 Slot237AccumulatorWinProgress
                                                                                                                                                             >()
                                                                                                                                                     }),
                                                                                                                                               c
                                                                                                                                                   .Resolve<
                                                                                                                                                       Slot273AccumulatorActivateProgress
                                                                                                                                                   >(),
                                                                                                                                               c
                                                                                                                                                   .Resolve<
                                                                                                                                                       Slot281AccumulatorUpdateProgress
                                                                                                                                                   >(),
                                                                                                                                               c
                                                                                                                                                   .Resolve<
                                                                                                                                                       Slot281AccumulatorWaitProgress
                                                                                                                                                   >()
                                                                                                                                           }),
                                                                                        c.Resolve<Slot273SoundProgress>()
                                                                                    })).As<IProgress<Slot237ProgressData>>()
                   .InstancePerLifetimeScope();
            // Uses the per-scope Slot273UpdateProgressWorker registered below, together with the
            // stage holder and the stage name "FreeSpinRecovery", and exposes it as
            // IStateMachineStateController.
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot273UpdateProgressWorker>(), c.Resolve<IStageHolder>(), "FreeSpinRecovery"))
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope();
            // The Slot273 ended, canceled and completed bonus components are registered as
            // themselves, next to the Slot281 ended and completed components further down.
            builder.RegisterType<Slot273ProgressBonusEndedComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCanceledComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ProgressBonusCompletedComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();

            // Registered as its own type, separate from Slot273ProgressBonusEndedComponent, so
            // both can be resolved in the same scope.
            builder.RegisterType<Slot281ProgressBonusEndedComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot281ExternalBonusCompletedComponent>()
                .InstancePerLifetimeScope();

            // Supplies the Slot237ProgressData that the progress controller below is generic over.
            builder.RegisterType<Slot237ProgressDataProvider>()
                .As<IProgressDataProvider<Slot237ProgressData>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ProgressController<Slot237ProgressData>>()
                .As<IProgressController>()
                .InstancePerLifetimeScope();

            // Registered as its own type, so it is obtained by resolving ProgressRunnerComponent
            // directly.
            builder.RegisterType<ProgressRunnerComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot273UpdateProgressWorker>().InstancePerLifetimeScope();

            builder.RegisterType<Slot273AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273AccumulatorActivateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273SoundProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237AccumulatorWinProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273IconAnimationProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273ReelsShadowProgress>().InstancePerLifetimeScope();
        }
    }
}
