/*
 * Wires one slot game into an Autofac container on top of the shared multi-engine module:
 * game-state machine, configuration, animations, landing animators, footer, jackpot, feature bet,
 * switcher, paytable and a progress-accumulator pipeline. One custom config object is loaded per
 * lifetime scope, and many later registrations project its sections as their own services. Nearly
 * every component is registered InstancePerLifetimeScope, so each scope gets one shared instance
 * of each. Lambda registrations resolve their dependencies only when first requested, so the order
 * of registrations inside Load does not decide construction order.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    using System.Collections.Generic;
    using System.Linq;

    using Autofac;

    using TelmeRia.Shared.BootstrapperModules;
    using TelmeRia.Shared.ExternalBonusGame;
    using TelmeRia.Shared.Slot;
    using TelmeRia.Shared.Slot.MultiEngine.IconModel;
    using TelmeRia.Shared.Slot.ReelNetAPI.Module;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273.Chest;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273.FakeReel;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter;
    using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;
    using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;

    using TelmeRia.Slot.Components.FeatureBet;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
    using Slots.Common.StagesBase;

    /// <summary>
    /// Reuses components from several slot families (125, 203, 221, 237, 273, 281) under the
    /// interfaces the multi-engine base expects.
    /// </summary>
    public class Slot316BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Autofac calls this once while the container is built. When a service is registered more
        /// than once, a single Resolve returns the last registration, while IEnumerable resolves
        /// return all of them in registration order.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that any service registered both by the base module and below resolves
            // to the registration made here, since it comes later.
            base.Load(builder);

            //Config
            builder.Register(c => c.Resolve<Shared.ISlotConfigManager>().LoadCustomConfig<Slot273Config>(
                c.Resolve<Shared.Slot.ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();

            // Adapts external bonus games to the common bonus flow, closed over the ReelNet spin
            // response type used elsewhere in this module.
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<Core.ReelNetAPI.SpinResponse>>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            // The module instance is built here so its BonusGameType property can be set to
            // Cashbonus before Autofac loads it.
            builder.RegisterModule(new DefaultBonusGameTypeModifierModule() { BonusGameType = Slots.Common.ExternalBonus.ExternalBonusGameType.Cashbonus });

            // Replaces the base game-logic component with the new game-state-machine version for
            // this slot.
            builder.RegisterType<SlotCommon.GameStateMachine.NewGameStateMachineComponent>()
                .As<EnvironmentComponents.BaseGameLogicComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FeatureBetMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();

            // The slot params are built from the Regular and FreeSpins config sections registered
            // below, plus the condition provider. The lambda resolves them only when
            // IGraphicsSlotParams is first requested, so their later position in the file does not
            // matter.
            builder.Register(c =>
                Factory.PostConstructionFactory.Create(() => new Slot.Slot273.Slot273SlotParams(
                    c.Resolve<Slot273RegularConfig>(),
                    c.Resolve<Slot273FreeSpinsConfig>(),
                    c.Resolve<Core.Conditions.IConditionProvider>()))).As<SlotCommon.IGraphicsSlotParams>().InstancePerLifetimeScope();

            // Configs
            builder.Register(c => c.Resolve<Slot273Config>().Regular).InstancePerLifetimeScope();
            // The section getters are read from the one Slot273Config instance of the scope. Each
            // section is then cached as its own per-scope instance, so one config file backs all
            // of them.
            builder.Register(c => c.Resolve<Slot273Config>().FreeSpins).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot273Config>().FakeReelConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot273Config>().ScatterGame).InstancePerLifetimeScope();

            // A single registration exposed as itself and as two interfaces, so within a scope all
            // three services return the same Switcher object.
            builder.Register(c => c.Resolve<Slot273Config>().Switcher).AsSelf()
                .As<ISlot273FeatureBetIndicatorConfig>()
                .As<ISlot273IndicatorStatesConfig>()
                .InstancePerLifetimeScope();

            // The jackpot section is exposed only through the Slot125 IJackpotConfig interface,
            // which the jackpot component below resolves.
            builder.Register(c => c.Resolve<Slot273Config>().JackpotConfig).As<SlotCommon.Slot125.Config.IJackpotConfig>()
                .InstancePerLifetimeScope();
            // The same service is registered again later from Slot281JackpotPanelConfig. A single
            // Resolve of ISlot273JackpotPanelConfig therefore returns that later instance, while
            // an IEnumerable resolve returns both.
            builder.Register(c => c.Resolve<Slot273Config>().JackpotPanelConfig).As<ISlot273JackpotPanelConfig>()
                .InstancePerLifetimeScope();
            // One ChestConfig instance answers both the Slot237 and the Slot273 chest interfaces,
            // so components of either family read the same values.
            builder.Register(c => c.Resolve<Slot273Config>().ChestConfig)
                .As<SlotCommon.Slot237.ISlot237ChestConfig>()
                .As<ISlot273ChestConfig>()
                .InstancePerLifetimeScope();

            // These four registrations swap each base line-animation component for a
            // family-specific one: regular spin from 125, scatter and bonus from 273, and free
            // spins from 237.
            builder.RegisterType<Slot.Slot125.Animations.Slot125RegularSpinAnimationComponent>().As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Animations.Slot273ScatterAnimationComponent>().As<Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot237.Animations.Slot237FreeSpinsAnimationComponent>().As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Animations.Slot273BonusAnimationComponent>().As<Actions.Lines.Animations.BonusAnimationComponent>().InstancePerLifetimeScope();

            // The first of four ILandingAnimator registrations. ToArray copies LandingIcons, so
            // this animator gets its own array, built from the free-spins config at construction
            // time.
            builder.Register(c => new Slot.Slot273.LandingAnimator.Slot273ParametricSingleLandingAnimationComponent(
                c.Resolve<Shared.Slot.MultiEngine.IMultiReelEngine>(),
                false,
                3,
                new int[] { 1, 1, 1, 1, 1 },
                c.Resolve<Slot273FreeSpinsConfig>().LandingIcons.ToArray())).As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();
            // Same shape as the single-engine variant, but it also takes the free-spins
            // ReelEngineIndexes so it can target several reel engines.
            builder.Register(c => new Slot.Slot273.LandingAnimator.Slot273ParametricLandingAnimationComponent(
                c.Resolve<Shared.Slot.MultiEngine.IMultiReelEngine>(),
                c.Resolve<Slot273FreeSpinsConfig>().ReelEngineIndexes,
                false,
                3,
                new int[] { 1, 1, 1, 1, 1 },
                c.Resolve<Slot273FreeSpinsConfig>().LandingIcons.ToArray())).As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();

            // The wild animators take the feature-bet manager, which resolves to the
            // Slot221BetManager registered further down and is shared within the scope.
            builder.Register(c => new Slot.Slot273.LandingAnimator.Slot273WildSingleLandingAnimationComponent(
                c.Resolve<Shared.Slot.MultiEngine.IMultiReelEngine>(),
                c.Resolve<FeatureBetFeatureManager>(),
                false,
                new int[] { 2 })).As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();
            // Registered last among the ILandingAnimator services, so a single Resolve of that
            // interface returns this wild animator. An IEnumerable resolve returns all four, in
            // the order listed here.
            builder.Register(c => new Slot.Slot273.LandingAnimator.Slot273WildLandingAnimationComponent(
                c.Resolve<FeatureBetFeatureManager>(),
                c.Resolve<Shared.Slot.MultiEngine.IMultiReelEngine>(),
                c.Resolve<Slot273FreeSpinsConfig>().ReelEngineIndexes,
                false,
                new int[] { 2 })).As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();

            // Unlike the animators above, this receives the LandingIcons collection itself, not a
            // ToArray copy.
            builder.Register(c => new Components.LandingAnimator.LandedIconComponent(c.Resolve<Slot273FreeSpinsConfig>().LandingIcons, "anim", new string[]{"anticipation"}))
                .InstancePerLifetimeScope();

            builder.RegisterType<Components.LandingAnimator.CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // Overrides the base DefaultIconModelComponent registration with the multi-engine
            // variant.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<EnvironmentComponents.DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // The draw-order component is given a fresh one-element list containing 1 for each
            // scope.
            builder.Register(c =>
                new MultiEngineIconsDrawOrderComponent(new List<int> {1})).InstancePerLifetimeScope();

            // The footer is closed over the free-spins-mode configuration type and replaces the
            // base FooterComponent.
            builder.RegisterType<Footer.FooterWithGameStateMachine<Shared.Slot.Footer.FooterWithFsModeConfiguration>>().As<Footer.FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot237.Slot237TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Footer.Slot273TotalWinAnimationComponent>().InstancePerLifetimeScope();

            // A second IConditionRegistrar is added from the Slot281 family further down.
            // Consumers that take IEnumerable<IConditionRegistrar> get both, and this one comes
            // first.
            builder.RegisterType<Slot.Slot273.Slot273ConditionRegistrar>().As<Core.Conditions.IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<Components.SlotCenteringComponentLayout>().As<Components.SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot203.Slot203JackpotTooltipComponent>().InstancePerLifetimeScope();
            // One Slot221BetManager instance per scope serves three services: itself,
            // FeatureBetFeatureManager and GameFeatureManager. Everything that resolves any of
            // them shares its state.
            builder.RegisterType<Slot.Slot221.FeatureBet.Slot221BetManager>().AsSelf().As<FeatureBetFeatureManager>().As<Shared.Managers.GameFeatureManager>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.SlotSwitcher.Slot273SlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.SlotSwitcher.Slot273SwitcherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Shared.Slot.SoundsComponents.ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.Icons.Slot273IconsSwitcherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.FreeSpins.Slot273FreeSpinsAccumulatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.FeatureBet.Slot273FeatureBetComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.FeatureBet.Slot273FeatureBetPanelController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.FreeSpins.Slot273FreeSpinsAccumulatorController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.FreeSpins.Slot273FreeSpinsCounterSwitchController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.ScatterGame.Slot273ScatterGameSelectorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.FeatureBet.Slot273IconsCalculator>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.Icons.Slot273IconsSwitcher>().InstancePerLifetimeScope();

            // Replaces the shared IconEnumeratorComponent with the 273 version.
            builder.RegisterType<Slot.Slot273.Icons.Slot273IconEnumeratorComponent>().As<SlotCommon.IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.Icons.Slot273FakeReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Icons.Slot273FakeReelsComponent>().InstancePerLifetimeScope();

            // Replaces the base random-sound component with the conditional variant.
            builder.RegisterType<Shared.Slot.SoundsComponents.ConditionalRandomSlotSoundComponent>().As < SlotCommon.RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // The two string arguments are sound names passed through unchanged. The
            // state-listener dependency is resolved from the base module's registrations.
            builder.Register(c => new SlotCommon.AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin"))
                .InstancePerLifetimeScope();

            // Registered after the config-section registration of the same interface, so this
            // Slot281 type becomes the default ISlot273JackpotPanelConfig for single resolves.
            builder.RegisterType<Slot.Slot281.Progress.Slot281JackpotPanelConfig>()
                .As<Shared.Slot.SlotCommon.Slot273.Jackpot.ISlot273JackpotPanelConfig>().InstancePerLifetimeScope();
            // Enumerable.Range(2, 5) yields the five values 2, 3, 4, 5, 6: it starts at 2 and
            // counts five items, so the upper value is 6, not 5.
            builder.Register(c => new Slot.Slot273.Jackpot.Slot273JackpotComponent(
                Enumerable.Range(2, 5).ToArray(),
                c.Resolve<SlotCommon.Slot125.Config.IJackpotConfig>(),
                c.Resolve<Core.BaseGame.GenericStateMachine.IGameStateMachine<Core.ReelNetAPI.SpinResponse>>(),
                c.Resolve<FeatureBetFeatureManager>()))
                .InstancePerLifetimeScope();
            // Probability and minimal win multiplier are read from the Regular section once, when
            // the component is built in its scope. Later config changes reach it only in a new
            // scope.
            builder.Register(c => new Slot.Slot273.Slot273GoodFortuneComponent(
                c.Resolve<FeatureBetFeatureManager>(),
                c.Resolve<Slot273RegularConfig>().GoodFortuneProbability,
                c.Resolve<Slot273RegularConfig>().GoodFortuneMinimalWinMultiplier)).InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot273.Paytable.Slot273PaytableController>().As<Paytable.IPaytableController>().InstancePerLifetimeScope();
            builder.RegisterType<Paytable.PaytableListenerComponent>().InstancePerLifetimeScope();

            // Slot237 interfaces are backed by Slot281 progress types here. The fly progress
            // factory, the state, update and wait steps, and the accumulator all come from the 281
            // family.
            builder.RegisterType<Slot.Slot237.Progress.Slot237FlyProgressProcessor>().As<Slot.Slot237.Progress.ISlot237FlyProgressProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot281.Progress.Slot281FlyProgressFactory>().As<Slot.Slot237.Progress.ISlot237FlyProgressFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot281.Progress.Slot281AccumulatorStateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot281.Progress.Slot281AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot281.Progress.Slot281AccumulatorWaitProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot281.Progress.Slot281FlyProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot281.Slot281ConditionRegistrar>().As<Core.Conditions.IConditionRegistrar>()
                .InstancePerLifetimeScope();
            // TypedParameter.From(0) supplies the int 0 to the constructor's int parameter. The
            // same accumulator instance is exposed under both the Slot237 and the Slot273
            // progress-data interfaces.
            builder.RegisterType<Slot.Slot281.Progress.Slot281ProgressAccumulator>().WithParameter(TypedParameter.From(0)).As<Slot.Slot237.Progress.Accumulator.ISlot237ProgressAccumulatorProgressData>().As<Slot.Slot273.Progress.Accumulator.ISlot273ProgressAccumulatorProgressData>().InstancePerLifetimeScope();
            // Builds the progress tree from steps that are registered individually below. The
            // outer composite takes two children: a sequence composite and the 273 sound progress.
            // The sequence holds, in order, icon animation, fly, accumulator state, a nested
            // composite pairing reels shadow with accumulator win, activate, the Slot281 update
            // and the wait step. Each step is resolved per scope, so the tree and any other
            // resolver share those instances.
            builder.Register(c => new Shared.Slot.Components.ProgressAccumulator.CompositeParallelProgress<Slot.Slot237.Progress.Data.Slot237ProgressData>(
                    new Shared.Slot.Components.ProgressAccumulator.CompositeSequenceProgress<Slot.Slot237.Progress.Data.Slot237ProgressData>(
                            c.Resolve<Slot.Slot273.Progress.Slot273IconAnimationProgress>(),
                            c.Resolve<Slot.Slot281.Progress.Slot281FlyProgress>(),
                            c.Resolve<Slot.Slot281.Progress.Slot281AccumulatorStateProgress>(),
                            new Shared.Slot.Components.ProgressAccumulator.CompositeParallelProgress<Slot.Slot237.Progress.Data.Slot237ProgressData>(
                                    c.Resolve<Slot.Slot273.Progress.Slot273ReelsShadowProgress>(),
                                    c.Resolve<Slot.Slot237.Progress.Slot237AccumulatorWinProgress>()),
                            c.Resolve<Slot.Slot273.Progress.Slot273AccumulatorActivateProgress>(),
                            c.Resolve<Slot.Slot281.Progress.Slot281AccumulatorUpdateProgress>(),
                            c.Resolve<Slot.Slot281.Progress.Slot281AccumulatorWaitProgress>()),
                    c.Resolve<Slot.Slot273.Progress.Slot273SoundProgress>())).As
                <Shared.Slot.Components.ProgressAccumulator.IProgress<Slot.Slot237.Progress.Data.Slot237ProgressData>>()
                .InstancePerLifetimeScope();

            // Registers a state controller that runs the update-progress worker under the stage
            // holder. The string argument is passed through as given. The worker is registered
            // further down, which works because the lambda resolves it only at construction time.
            builder.Register(c =>
                new Shared.Slot.WorkersInfra.StateMachine.WorkerStateMachineController(
                    c.Resolve<Slot.Slot273.Progress.Workers.Slot273UpdateProgressWorker>(),
                    c.Resolve<IStageHolder>(),
                    "FreeSpinRecovery")).As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Progress.Component.Slot273ProgressBonusEndedComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.Components.ProgressAccumulator.Listeners.ProgressBonusCanceledComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.Components.ProgressAccumulator.Listeners.ProgressBonusCompletedComponent>()
                .InstancePerLifetimeScope();

            // GameInfo reads the current slot id when it is first resolved in a scope, so the id
            // storage must already hold the id by then.
            builder.Register(c => new ReplaceWithCommonClasses.GameInfo(c.Resolve<Shared.Slot.ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();

            builder.RegisterType<Core.ReelNetAPI.ResponseConverter>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot281.Bonus.Slot281ProgressBonusEndedComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot281.Slot281ExternalBonusCompletedComponent>().InstancePerLifetimeScope();

            // progress

            builder.RegisterType<Slot.Slot237.Progress.Data.Slot237ProgressDataProvider>().As<Shared.Slot.Components.ProgressAccumulator.IProgressDataProvider<Slot.Slot237.Progress.Data.Slot237ProgressData>>().InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.Components.ProgressAccumulator.ProgressController<Slot.Slot237.Progress.Data.Slot237ProgressData>>().As<Shared.Slot.Components.ProgressAccumulator.IProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.Components.ProgressAccumulator.Listeners.ProgressRunnerComponent>().InstancePerLifetimeScope();
            // These Slot273 progress types are registered as themselves only. The composite above
            // and the worker controller resolve them by concrete type.
            builder.RegisterType<Slot.Slot273.Progress.Workers.Slot273UpdateProgressWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Progress.Slot273AccumulatorUpdateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Progress.Slot273AccumulatorActivateProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Progress.Slot273SoundProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot237.Progress.Slot237AccumulatorWinProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Progress.Slot273IconAnimationProgress>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Progress.Slot273ReelsShadowProgress>().InstancePerLifetimeScope();
        }
    }
}
