/*
 * Registers a multi-engine respins slot with a lock-it-link bonus on top of
 * MultiEngineComponentsBuilderModule, with SubGameId as the virtual hook that picks which jackpot
 * config is loaded. Load runs the base first, then adds respin behaviors and the adapter, configs,
 * engine detection and slot params, icons, landing and reel effects. It then hands the
 * progress-panel and lock-it-link groups to two private helpers that write into the same builder.
 * Every registration is one instance per lifetime scope, and a registration exposing several
 * services shares that instance across them. The constants at the top feed several constructors,
 * so a change there reaches each of them.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.LockItLink;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.Slot.Slot190.InGameBonus;
using TelmeRia.Slot.Slot.Slot190.ProgressPanel;
using TelmeRia.Slot.Slot.Slot190.RespinCounter;
using TelmeRia.Slot.Slot.Slot190.StateMachine;
using TelmeRia.Slot.Slot.Slot280.Config;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne;
using LandedIconComponent = TelmeRia.Slot.Components.LandingAnimator.LandedIconComponent;
using AutoSpinsFreeSpinsSoundComponent = TelmeRia.Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent;
using TotalWinAnimationComponent = TelmeRia.Slot.SlotCommon.TotalWinAnimationComponent;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 190's module (the lock-it-link slot; 191 and 239 derive from it): a regular 5x3 engine and three one-line
    /// respin engines (Slot190SlotParams), the respin state machine, the lock-it-link stacks with their animations and
    /// bonus, the progress panel, the jackpot and the components its builder adds. Its landing animator (scatters on the
    /// regular engine, as 179's) and its footer sender (the re-spins' one: Slot190FooterComponent takes the re-spin states'
    /// stops, the last, as EndOfRespins is entered after the bonus, enabling the spin again) are guesses.
    /// </summary>
    public class Slot190BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// The same feature-type string goes to the activity-engine detector and to the event
        /// sender.
        /// </summary>
        protected const string FeatureType = "STACKED_ICONS";
        /// <summary>
        /// ReelCount feeds the event sender, the sticky icons, the lock-it-link item converter and
        /// the lock-it-link component; LineCount feeds only the event sender.
        /// </summary>
        protected const int ReelCount = 5;
        protected const int LineCount = 3;

        /// <summary>
        /// Virtual so a derived module, as Slot191BuilderModule does with 191, loads the jackpot
        /// config under its own id while keeping the rest of this module.
        /// </summary>
        protected virtual int SubGameId => 190;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // All four behaviors stay registered side by side; the slot-190 behavior is added
            // alongside the generic respin behavior, not in place of it.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot190ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope answers both the game state machine and the respins
            // state machine.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>, IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            // Loaded under SubGameId at resolve time; that one object serves both IJackpotConfig
            // and its concrete type.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot125JackpotConfig>(SubGameId)).As<IJackpotConfig>().AsSelf().InstancePerLifetimeScope();
            // Slot 280's defaults (it plays slot 190's lock-it-link), with their bonus reel of each stack size (a guess: Slot280Config)
            builder.Register(c => Slot280Config.CreateDefaultLockItLinkConfig()).As<IRectLockItLinkConfig, ILockItLinkConfig>().InstancePerLifetimeScope();

            // The slot params below receive this same per-scope detector.
            builder.Register(c => new Slot190ActivityEngineDetector(FeatureType)).As<IActivityEngineDetector>().InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create(() => new Slot190SlotParams(c.Resolve<IActivityEngineDetector>())))
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot190IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot190FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsFooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            // The default reel engine is built for the regular engine index only.
            builder.Register(c => new MultiEngineDefaultReelEngineComponent(Slot190Constants.RegularEngineIndex)).InstancePerLifetimeScope();

            // Built once when Load runs, with scatter ids first and then dynamite ids; both
            // landed-icon lambdas capture this one list object, so every component they build, in
            // every scope, gets the same list.
            var landedIcons = Slot190Constants.ScatterIcons.Concat(Slot190Constants.DynamiteIcons).ToList();
            builder.Register(c => new LandedIconComponent(landedIcons, "anim", "anticipation")).InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineLandedIconComponent(landedIcons, "anim", "anticipation")).InstancePerLifetimeScope();
            // Keys.Min() is evaluated at resolve time; if ScatterCountToFreeSpins had keys 3, 4
            // and 5, the animator would get 3. Only the regular engine index is passed, and the
            // five-entry array is all ones.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] { Slot190Constants.RegularEngineIndex }, false,
                Slot190Constants.ScatterCountToFreeSpins.Keys.Min(), new[] { 1, 1, 1, 1, 1 }, Slot190Constants.ScatterIcons.ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot190.Animations.Slot190RespinFreeSpinAnimationComponent>().As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot190WildActivatorComponent(Slot190Constants.RegularWildIconIndex)).InstancePerLifetimeScope();

            // Shake frequency, time and maximum offset all come from Slot190Constants.
            builder.Register(c => new ShakeEffectBackgroundComponent(Slot190Constants.SlotShakeFrequency, Slot190Constants.SlotShakeTime, Slot190Constants.SlotShakeMaxOffset))
                .InstancePerLifetimeScope();
            builder.Register(c => new DustEffectComponent("dust_effect")).InstancePerLifetimeScope();
            // Composes the shake and dust components in parallel; both are resolved from the
            // scope, so they are the same instances a direct resolve returns, and this compositor
            // is what the progress panel view gets as IReelsEffect.
            builder.Register(c =>
            {
                var effect = new EffectCompositor(EffectCompositor.CompositionType.Parallel);
                effect.Add(c.Resolve<ShakeEffectBackgroundComponent>());
                effect.Add(c.Resolve<DustEffectComponent>());
                return effect;
            }).As<IReelsEffect>().InstancePerLifetimeScope();

            // The lambdas in both helpers resolve their dependencies lazily, so the call order
            // here matters only for which registration wins a repeated service.
            RegisterProgressPanel(builder);
            RegisterLockItLink(builder);

            // RespinBonusId is also the id the start-bonus component receives in
            // RegisterLockItLink.
            builder.Register(c => new Slot190EventSenderComponent(FeatureType, Slot190Constants.MaxBaseReSpinCount, ReelCount, LineCount, Slot190Constants.RespinBonusId))
                .InstancePerLifetimeScope();
            // The first list is empty; the respin engine indexes go as an array, as they also do
            // to the sticky icon component.
            builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(new List<int>(), Slot190Constants.RespinEngineIndexes.ToArray())).InstancePerLifetimeScope();
            builder.Register(c => new Slot190JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>())).InstancePerLifetimeScope();
            builder.Register(c => new Slot190StickyIconComponent(Slot190Constants.StickyDynamiteIconId, ReelCount, Slot190Constants.RespinEngineIndexes.ToArray()))
                .InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot190SlotSwitcherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot190LockItLinkTransitionComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot190RespinBackgroundComponent()).InstancePerLifetimeScope();
            builder.Register(c => new Slot190DimmedIconsComponent(Slot190Constants.RegularIconIds)).InstancePerLifetimeScope();
            builder.RegisterType<Slot190JackpotComponent>().InstancePerLifetimeScope();
            // One instance answers both the concrete panel type and IRespinCounterPanel.
            builder.Register(c => new Slot190RespinCounterPanelComponent(new Slot190RespinCounterNameCounvention()))
                .AsSelf().As<IRespinCounterPanel>().InstancePerLifetimeScope();
            // Built with the SlotStateListenerComponent resolved from the scope.
            builder.Register(c => new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>())).InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// A chain: the converter gets ProgressiveIdToLevel and two fixed strings, the view gets
        /// the reel effect and two dynamite icon ids, the panel combines view, bonus ids and
        /// converter, and the component wraps the panel; ProgressiveIdToLevel reaches both the
        /// converter and the component.
        /// </summary>
        private void RegisterProgressPanel(ContainerBuilder builder)
        {
            builder.Register(c => new Slot190ProgressiveStateConverter(Slot190Constants.ProgressiveIdToLevel, "COLLECT_AVG_BET_MULTIPLIER_PRIZE", "START_MINI_GAME"))
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot190ProgressPanelView(c.Resolve<IReelsEffect>(), Slot190Constants.ProgressiveDynamiteIconId, Slot190Constants.RegularDynamiteIconId))
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot190ProgressPanel(c.Resolve<Slot190ProgressPanelView>(), Slot190Constants.ProgressBonusIds.ToList(), c.Resolve<Slot190ProgressiveStateConverter>()))
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot190ProgressPanelComponent(c.Resolve<Slot190ProgressPanel>(), Slot190Constants.ProgressiveIdToLevel))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Wires the rectangle-stack lock-it-link: its state controller, item comparer, resource
        /// manager, animation factory, a converter built with ReelCount, the animation decorator,
        /// the component that ties them to the config, and the in-game bonus started under
        /// RespinBonusId.
        /// </summary>
        private void RegisterLockItLink(ContainerBuilder builder)
        {
            builder.RegisterType<RectLockItLinkStateController>().As<IStateController<RectLockItLinkStackItem>>().InstancePerLifetimeScope();
            builder.RegisterType<RectLockItLinkStackItemComparer>().As<IEqualityComparer<RectLockItLinkStackItem>>().InstancePerLifetimeScope();
            builder.RegisterType<RectBoundleResourceManager>().InstancePerLifetimeScope();
            builder.RegisterType<RectStackItemAnimationControllerFactoryComponent>().AsSelf().As<IRectStackItemAnimationControllerFactory>().InstancePerLifetimeScope();
            builder.Register(c => new RectLockItLinkItemConverter(ReelCount)).As<IStackItemConverter<RectLockItLinkStackItem>>().InstancePerLifetimeScope();

            // One registration for two interfaces and itself, so the lock-it-link component below
            // gets the same decorator both as its first argument and as
            // IBonusLockItLinkAnimator<Size>.
            builder.RegisterType<Slot190AnimationStateControllerDecoratorComponent>()
                .As<IMinigameDataProvider<IRectStackItemAnimationController>, IBonusLockItLinkAnimator<Size>>()
                .AsSelf()
                .InstancePerLifetimeScope();
            // ILockItLinkConfig resolves to the Slot280 default config registered in Load, the
            // same instance that IRectLockItLinkConfig returns.
            builder.Register(c => new Slot190LockItLinkComponent(
                    c.Resolve<Slot190AnimationStateControllerDecoratorComponent>(),
                    c.Resolve<IStackItemConverter<RectLockItLinkStackItem>>(),
                    c.Resolve<IBonusLockItLinkAnimator<Size>>(),
                    c.Resolve<ILockItLinkConfig>(),
                    c.Resolve<RectBoundleResourceManager>(),
                    ReelCount))
                .InstancePerLifetimeScope();

            // RespinBonusGameFakeReels is read from the config once, when the selector is built.
            builder.Register(c => new Slot190FakeReelSelector(c.Resolve<IRectLockItLinkConfig>().RespinBonusGameFakeReels)).InstancePerLifetimeScope();
            // One factory instance answers both its concrete type and the generic
            // processor-factory interface.
            builder.RegisterType<Slot190InGameProcessorFactoryComponent>()
                .AsSelf().As<IInGameProcessorFactory<IRectStackItemAnimationController, Slot190BonusResult>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot190InGameBonusController>().As<InGameBonusControllerBase<Slot190BonusResult>>().InstancePerLifetimeScope();
            // Takes the game service, the controller registered just above through its base type,
            // and RespinBonusId.
            builder.Register(c => new Slot190StartBonusComponent(c.Resolve<Slots.Common.Slot.IGameService>(), c.Resolve<InGameBonusControllerBase<Slot190BonusResult>>(), Slot190Constants.RespinBonusId))
                .As<StartBonusComponent>().InstancePerLifetimeScope();
        }
    }
}
