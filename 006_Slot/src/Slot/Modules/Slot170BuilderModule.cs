/*
 * Wires the Autofac container for sub-game 170 on top of the shared multi-engine registrations.
 * The overrides here replace base services with Slot170, Slot166, Slot155 and Slot137 components,
 * respin state-machine behaviors, and a decorated spin requestor. Every registration is
 * InstancePerLifetimeScope, so one scope shares a single instance of the config, the jackpot token
 * helper, the detectors and the reel engines. Instances are built lazily on first resolve, so the
 * order of registrations matters only where one service is registered more than once.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ProgressPanel.IconsFinders;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.Components.ReferenceAnimation;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Animations;
using TelmeRia.Slot.Slot.Slot137.ReelsEngine;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot155.Landing;
using TelmeRia.Slot.Slot.Slot166.Progress;
using TelmeRia.Slot.Slot.Slot170;
using TelmeRia.Slot.Slot.Slot170.Animations;
using TelmeRia.Slot.Slot.Slot170.Detectors;
using TelmeRia.Slot.Slot.Slot170.Footer;
using TelmeRia.Slot.Slot.Slot170.Helpers;
using TelmeRia.Slot.Slot.Slot170.Jackpot;
using Slots.Common;
using Slots.Common.Utils;
using Monosyne;
using ReelsEngine;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot170BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Passed to LoadCustomConfig to pick this game's custom config.
        /// </summary>
        private const int SubGameId = 170;

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations run first. When a service is registered both there and here, a
            // single Autofac resolve returns the registration made here, because the last one
            // wins.
            base.Load(builder);
            // This and the next two lines all register as IStateMachineBehavior. A consumer asking
            // for IEnumerable<IStateMachineBehavior> gets all of them in registration order; a
            // single resolve gets only the last.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope serves both the
            // Core.BaseGame.GameStateMachine.IGameStateMachine and the IRespinsStateMachine
            // contracts, so both see the same state.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().As<IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30f, 20f), new Vector2D(1.0f, 1.12f))).InstancePerLifetimeScope();
            // The config is loaded once per scope and exposed both as Slot170Config and as
            // ISlot137Config. The Slot137-based components and the respin counter panel below
            // therefore read the same object.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot170Config>(SubGameId)).AsSelf().As<ISlot137Config>().InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create<Slot170SlotParams>(() => new Slot170SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // TypedParameter.From(5) fills the constructor parameter of type int. The same literal
            // 5 is also given to the game state machine component, the decorator requestor, the
            // Slot137 and Slot170 reel engines, the free-spins animation and the default reel
            // engine.
            builder.RegisterType<MultiEngineSpinRequestor>().WithParameter(TypedParameter.From(5)).InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineGameStateMachineComponent>().WithParameter(TypedParameter.From(5)).As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            // Decorator around the plain MultiEngineSpinRequestor, which is registered only as
            // itself. Anything resolving ISpinRequestor<SpinResponse> gets this wrapper, which
            // also receives the shared jackpot token helper.
            builder.Register(c => new Slot170MultiEngineDecoratorSpinRequestor(c.Resolve<MultiEngineSpinRequestor>(), c.Resolve<IMultiEngineResponseHolder>(), c.Resolve<IMultiEngineReelMapping>(),
                c.Resolve<IMultiReelEngine>(),
                c.Resolve<IMultiEngineSlotParams>(),
                c.Resolve<IResponseProvider<SpinResponse>>(), c.Resolve<IEventAggregator>(), c.Resolve<Slot170JackpotTokenListenerHelper>(), c.Resolve<IReelsConfig>(),
                5)).As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166BoostComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReferenceFliyngAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170StickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170SubstituteIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinsBackgroundChangeOnEnteredComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170ReSpinStickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressMapComponent>().InstancePerLifetimeScope();
            // Landing ids from Slot170Constants are paired with the animation names "anim" and
            // "anticipation".
            builder.Register(c => new LandedIconComponent(Slot170Constants.LandingIds, "anim", "anticipation")).InstancePerLifetimeScope();
            // The ordered icon list from Slot170Constants is handed to the sticky-icon draw-order
            // component.
            builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(Slot170Constants.OrderedIcons)).InstancePerLifetimeScope();
            // The cash component gets the ICashIconsController registration, which this module
            // maps to Slot137IconsValueProvider.
            builder.Register(c => new Slot137IconsCashComponent(c.Resolve<ICashIconsController>(), Slot170Constants.FastCashIds, 0, 5)).InstancePerLifetimeScope();
            // The false argument fills the bool constructor parameter by type.
            builder.RegisterType<ProgressiveStateMachineStartBonusComponent>().WithParameter(TypedParameter.From(false)).As<StartBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137ReelEngineComponent>().WithParameter(TypedParameter.From(5)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // One Slot170AnimMultiReelEngineComponent per scope answers for its own type, for
            // AnimMultiReelEngineComponent and for IAnimMultiReelEngine. The free-spins component
            // below therefore gets this Slot170 instance when it asks for the base class.
            builder.RegisterType<Slot170AnimMultiReelEngineComponent>().WithParameter(TypedParameter.From(5)).AsSelf().As<AnimMultiReelEngineComponent>().As<IAnimMultiReelEngine>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<LineRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            // The sounds component is registered as itself and as ISlot137RespinSoundsProvider, so
            // both lookups return the same instance.
            builder.RegisterType<Slot170RespinSoundsComponent>().AsSelf().As<ISlot137RespinSoundsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170FrameGlowEffect>().AsSelf().As<IReelsEffect>().InstancePerLifetimeScope();
            // Built by hand because it takes two literal ints (5 and 0) in the middle of many
            // services. The state machine it resolves comes from the GenericStateMachine
            // namespace, not the GameStateMachine interface the adapter above is registered as.
            // The jackpot component, detectors, reel effect and token helper come out as the
            // per-scope instances registered in this module.
            builder.Register(c => new Slot170FreeSpinsAnimationComponent(c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>(), c.Resolve<AnimMultiReelEngineComponent>(), c.Resolve<IList<ILandingAnimator>>(), c.Resolve<ISlot137Config>(), c.Resolve<IRespinHelper>(),
                c.Resolve<ISlot137RespinCounterPanel>(), c.Resolve<ISlot137RespinSoundsProvider>(), 5, 0,
                c.Resolve<IActivityStickyIconsWithJackpotDetector>(), c.Resolve<Slot170ReSpinsActivityEngineDetector>(), c.Resolve<Slot170JackpotComponent>(), c.Resolve<Slot170ReSpinStickyIconComponent>(), c.Resolve<Slot170JackpotTokenListenerHelper>(), c.Resolve<IReelsEffect>(),
                                                                c.Resolve<IGameSession>())).As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            // The update delay is read from the scope's Slot170Config when the panel is first
            // resolved. Because the panel is registered as itself and as
            // ISlot137RespinCounterPanel, the free-spins component and direct users share it.
            builder.Register(c => new Slot170RespinCounterPanelComponent(c.Resolve<ISlot137RespinCounterNameConvention>(), c.Resolve<Slot170Config>().RespinCounterUpdateDelay)).AsSelf().As<ISlot137RespinCounterPanel>().InstancePerLifetimeScope();
            // This module's only ILandingAnimator registration, which the free-spins component
            // receives through its landing animator list.
            builder.Register(c => new BaseLandingAnimationComponent<Slot155ScatterLandingAnimator>(0.GetArray(), false, new[] { 1 })).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressPanel>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<AnimationNameConvention>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170JackpotTokenListenerHelper>().InstancePerLifetimeScope();
            // Registered as itself and as IActivityReSpinDetector, so the sticky detector below
            // and the free-spins component share one detector.
            builder.RegisterType<Slot170ReSpinsActivityEngineDetector>().AsSelf().As<IActivityReSpinDetector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170StickyIconHelper>().As<IStickyIconHelper>().InstancePerLifetimeScope();
            builder.RegisterType<ReferenceObjectActivator>().As<IReferenceObjectActivator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170Helper>().As<IRespinHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170RespinCounterNameConvention>().As<ISlot137RespinCounterNameConvention>().InstancePerLifetimeScope();
            builder.RegisterType<RandomIconsFinder>().As<IProgressIconsFinder>().InstancePerLifetimeScope();
            builder.RegisterType<Game170NetApiProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137IconsValueProvider>().As<ICashIconsController>().InstancePerLifetimeScope();
            // The int 8 is matched by type to the helper's constructor.
            builder.RegisterType<Slot170JackpotHelper>().WithParameter(TypedParameter.From(8)).InstancePerLifetimeScope();
            // The int 25 is matched by type in the same way.
            builder.RegisterType<BaseStickyWildHelper>().WithParameter(TypedParameter.From(25)).InstancePerLifetimeScope();
            // The sticky detector wraps whichever IActivityReSpinDetector resolves, which is the
            // Slot170 respin detector above.
            builder.Register(c => new Slot170StickyActivityEngineDetector(13, 4, c.Resolve<IActivityReSpinDetector>())).As<IActivityStickyIconsWithJackpotDetector>().InstancePerLifetimeScope();
            // The WithIds result is cast back with as, so the registered service type is
            // Slot166ProgressMiniGame and it uses the shared event aggregator and boost component.
            builder.Register(c => new Slot166ProgressMiniGame(c.Resolve<IEventAggregator>(), c.Resolve<Slot166BoostComponent>()).WithIds(Slot170Constants.ProgressiveMiniGames) as Slot166ProgressMiniGame)
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().WithParameter(TypedParameter.From(5)).InstancePerLifetimeScope();
            // Written in full because both TelmeRia.Slot.SlotCommon and
            // TelmeRia.Shared.Slot.SlotCommon are imported. The full name picks the
            // TelmeRia.Slot.SlotCommon type.
            builder.RegisterType<TelmeRia.Slot.SlotCommon.TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.SlotCommon.RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }
    }
}
