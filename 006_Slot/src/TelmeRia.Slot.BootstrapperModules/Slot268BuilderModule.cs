/*
 * Wires machine 268 into an Autofac container. Load first runs the base module's registrations,
 * then adds the anticipation module and registers game components, config sections, walking-wild
 * icon controllers, denomination and jackpot services, transition and state controllers, the
 * scatter game, good fortune and free-spin pieces. Every registration here is per lifetime scope,
 * so each scope builds one instance that all its dependents share. Registrations keyed by the
 * string constants let the lambdas pick one implementation with ResolveNamed. Services registered
 * many times, such as IStateMachineBehavior or ITransitionController, can be resolved together as
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot182.Bugs;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot268;
using TelmeRia.Slot.Slot.Slot268.Conditions;
using TelmeRia.Slot.Slot.Slot268.FreeSpin;
using TelmeRia.Slot.Slot.Slot268.FreeSpin.WalkingWild;
using TelmeRia.Slot.Slot.Slot268.FakeReels;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive;
using TelmeRia.Slot.Slot.Slot268.TransitionControllers;
using TelmeRia.Slot.Slot.Slot268.Jackpot;
using TelmeRia.Slot.Slot.Slot268.WinLines;
using TelmeRia.Slot.Slot.Slot269.Fortune;
using TelmeRia.Slot.SlotCommon;
using MachineResources = Slots.Common.Machines.Resources;
using Monosyne;
using Slots.Common.Utils;
using Slots.Common.Machines.Resources;
using ReelsEngine;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;
using TelmeRia.Slot.Slot.Slot214.Moving;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot268BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Keys for the three named movable-icon naming conventions. The regular and the free-spin
        /// icon controllers both resolve them by these same keys.
        /// </summary>
        private const string RightToLeft = "RightToLeft";
        private const string LeftToRight = "LeftToRight";
        private const string Collision = "Collision";
        /// <summary>
        /// Keys for the regular walking-wild icon controllers, which are resolved by name when
        /// Slot268WalkingWildController is built.
        /// </summary>
        private const string RightToLeftController = "RightToLeftController";
        private const string LeftToRightController = "LeftToRightController";
        private const string CollisionController = "CollisionController";
        /// <summary>
        /// Keys for the free-spin icon controllers, which Slot268WalkingWildFreeSpinsController
        /// resolves by name.
        /// </summary>
        private const string RightToLeftFreeSpinsController = "RightToLeftFreeSpinsController";
        private const string LeftToRightFreeSpinsController = "LeftToRightFreeSpinsController";
        private const string CollisionFreeSpinsController = "CollisionFreeSpinsController";
        /// <summary>
        /// Scene container names passed as the first argument to the icon controllers. The regular
        /// set gets the feature name and the free-spin set gets the fs name, while both sets share
        /// configs and conventions.
        /// </summary>
        private const string WalkingWildsFeatureContainerName = "walking_wilds_feature";
        private const string WalkingWildsFsContainerName = "walking_wilds_fs";
        /// <summary>
        /// Key that ties the regular stop transition controller to the
        /// ReferenceTransitionController that receives it. nameof makes the value equal to the
        /// identifier.
        /// </summary>
        private const string RegularStop = nameof(RegularStop);
        
        /// <summary>
        /// Virtual, so a derived module can override it. The config load reads it when
        /// Slot268Config is resolved, while the scatter game controller and requestor parameters
        /// read it during Load; an override therefore reaches all three.
        /// </summary>
        protected virtual int MachineId => 268;

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations run first. In Autofac the last registration of a service becomes
            // its default, so anything registered again below takes precedence over the base
            // module's version.
            base.Load(builder);

            builder.RegisterModule<AnticipationModule>();

            // These respin behaviors join the other IStateMachineBehavior registrations further
            // down. Resolving IEnumerable<IStateMachineBehavior> returns each of them in
            // registration order.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // Built by a lambda so that two fixed vectors can be passed next to the resolved
            // DeviceScreen.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Monosyne.Vector2D(-30f, 20f), new Monosyne.Vector2D(1f, 1.12f))).InstancePerLifetimeScope();

            // One adapter registration provides three services. Code asking for the respins state
            // machine and code asking for the generic game state machine therefore get the same
            // object within a scope.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .AsSelf()
                .As<IRespinsStateMachine<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            // Anything depending on FreeSpinAnimationComponent receives the respin variant
            // instead. Autofac requires this type to be assignable to that service.
            builder.RegisterType<RespinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<JackpotStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsJackpotStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot268GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinsRecoveryEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsEndEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsStartEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot268FreeSpinJackpotPanelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot137FooterComponent<Slot144Footer>>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221RegularAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();

            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot268ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268ReSpinsPopupDataProvider>().InstancePerLifetimeScope();

            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(false, 3, new int[] { 1, 0, 1, 0, 1 }, new int[] { 1 })).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(new List<int> { 1 }, "anim", new string[] { "anticipation", "transition" })).InstancePerLifetimeScope();

            // Loads the custom config for MachineId once per scope. The following registrations
            // expose its sections as separate services, each read from that single loaded object
            // rather than by reloading.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot268Config>(MachineId)).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot268Config>().Regular).As<ISlot268RegularConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot268Config>().ReSpins).As<ISlot268ReSpinsConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot268Config>().Jackpot).As<ISlot268JackpotConfig>().InstancePerLifetimeScope();
            // Unlike the sections around it, this one is registered only under its own type, with
            // no interface.
            builder.Register(c => c.Resolve<Slot268Config>().ManualReelCalculatorConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot268Config>().Anticipation).As<IAnticipationConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot268Config>().FreeSpinConfig).As<ISlot268FreeSpinConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot268Config>().ScatterGameConfig).InstancePerLifetimeScope();

            // Each convention gets its string through a TypedParameter, which fills the
            // constructor parameter of type string. All three also register the unnamed
            // IMovableIconsNameConvention, so a plain resolve returns the last one registered
            // (collision), and only ResolveNamed selects a specific direction.
            builder.RegisterType<MovableIconsNameConvention>()
                .WithParameter(TypedParameter.From("r2l"))
                .As<IMovableIconsNameConvention>()
                .Named<IMovableIconsNameConvention>(RightToLeft)
                .InstancePerLifetimeScope();

            builder.RegisterType<MovableIconsNameConvention>()
                .WithParameter(TypedParameter.From("l2r"))
                .As<IMovableIconsNameConvention>()
                .Named<IMovableIconsNameConvention>(LeftToRight)
                .InstancePerLifetimeScope();

            builder.RegisterType<MovableIconsNameConvention>()
                .WithParameter(TypedParameter.From("collision"))
                .As<IMovableIconsNameConvention>()
                .Named<IMovableIconsNameConvention>(Collision)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot268WalkingWildSoundController>().AsSelf().InstancePerLifetimeScope();

            // Built by a lambda so the container name and a named convention can be supplied. All
            // regular controllers read ISlot268RegularConfig.
            builder.Register(c => new RightToLeftIconsController(
                    WalkingWildsFeatureContainerName,
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<ISlot268RegularConfig>(),
                    c.ResolveNamed<IMovableIconsNameConvention>(RightToLeft)))
                .As<IMovableIconsController>()
                .Named<IMovableIconsController>(RightToLeftController)
                .InstancePerLifetimeScope();

            builder.Register(c => new LeftToRightIconsController(
                    WalkingWildsFeatureContainerName,
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<ISlot268RegularConfig>(),
                    c.ResolveNamed<IMovableIconsNameConvention>(LeftToRight)))
                .As<IMovableIconsController>()
                .Named<IMovableIconsController>(LeftToRightController)
                .InstancePerLifetimeScope();

            // The collision controller reuses the RightToLeftIconsController type. It differs from
            // the right-to-left one only in the collision naming convention it receives.
            builder.Register(c => new RightToLeftIconsController(
                    WalkingWildsFeatureContainerName,
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<ISlot268RegularConfig>(),
                    c.ResolveNamed<IMovableIconsNameConvention>(Collision)))
                .As<IMovableIconsController>()
                .Named<IMovableIconsController>(CollisionController)
                .InstancePerLifetimeScope();

            // Constructor arguments are positional: right-to-left, left-to-right, the sound
            // controller, then collision. The sound controller is the same per-scope instance that
            // the free-spin walking-wild controller receives.
            builder.Register(c => new Slot268WalkingWildController(
                    c.Resolve<IFramePulse>(),
                    c.Resolve<ISlot268RegularConfig>(),
                    c.Resolve<ISlot268ReSpinsConfig>(),
                    c.ResolveNamed<IMovableIconsController>(RightToLeftController),
                    c.ResolveNamed<IMovableIconsController>(LeftToRightController),
                    c.Resolve<Slot268WalkingWildSoundController>(),
                    c.ResolveNamed<IMovableIconsController>(CollisionController)))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot268WalkingWildComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot268FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot268ReSpinsPopupController>().As<IReSpinsPopupController>().InstancePerLifetimeScope();
            // Passes the four names as positional parameters 1 to 4, so "bg" fills constructor
            // position 1 and "bg_2" fills position 4. Position 0 is left for Autofac to resolve,
            // and adding a constructor parameter before them would shift this mapping.
            builder.RegisterType<Slot268CustomBackgroundComponent>().WithParameters(new[] { "bg", "bg_0", "bg_1", "bg_2" }.Select((name, index) => new PositionalParameter(index + 1, name))).InstancePerLifetimeScope();

            // The FreeSpinsSounds keyed sound model fills its IReelSoundModel parameter. The
            // regular stop transition controller takes RegularSounds instead.
            builder.RegisterType<Slot268RegularWinLineActionProvider>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds")).As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();

            builder.RegisterType<Slot268ReSpinCounterNameConvention>().As<ISlot137RespinCounterNameConvention>().InstancePerLifetimeScope();
            // updateDelay is matched by constructor parameter name. If that parameter is renamed,
            // 500 is no longer used and Autofac tries to resolve the renamed parameter from the
            // container instead.
            builder.RegisterType<Slot268ReSpinsCounterPanelComponent>().WithParameter("updateDelay", 500).InstancePerLifetimeScope();

            builder.RegisterType<Slot268DenominationStateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268DenominationInitComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268DenominationComponent>().InstancePerLifetimeScope();
            // The predicate is true only when the bet exceeds the denomination by more than 1e-5.
            // For example, bet 2.5 with denomination 2.0 gives 0.5, which is true, while 2.0
            // against 2.0 gives 0, which is false. The tolerance keeps tiny float differences from
            // counting as larger.
            builder.Register(c => new Slot268DenominationController((betValue, denominationValue) => betValue - denominationValue > 1e-5f))
                .AsSelf()
                .As<IDenominationController>()
                .InstancePerLifetimeScope();
            // AsSelf plus the interface share one instance per scope, so concrete-type and
            // interface consumers see the same data.
            builder.RegisterType<Slot268DenominationDataProvider>().AsSelf().As<IDenominationDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot268JackpotIndicatorSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotPanelSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotProgressiveController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotsStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotUiControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotInitComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotProgressiveController>().InstancePerLifetimeScope();
            // The jackpots UI controller receives the indices 0, 1, 2, 3 and 4 (five entries) as
            // its IEnumerable<int> parameter.
            builder.RegisterType<Slot268JackpotsUiController>().WithParameter(TypedParameter.From<IEnumerable<int>>(Enumerable.Range(0, 5))).InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotExpectedWinComponent>().InstancePerLifetimeScope();
            // ISlot268JackpotProgressiveController is provided by the tooltip, progressive and
            // conditional registrations. A single resolve returns the conditional controller
            // because it is registered last, while a collection resolve contains every one of
            // them.
            builder.RegisterType<Slot268JackpotTooltipController>().AsSelf().As<ISlot268JackpotProgressiveController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268JackpotProgressiveController>().AsSelf().As<ISlot268JackpotProgressiveController>().InstancePerLifetimeScope();
            // Resolves its two inner controllers by concrete type rather than by the interface it
            // provides, so it never resolves itself. It also receives the scope's
            // IDenominationController, which is the Slot268DenominationController registered
            // above.
            builder.Register(c => new Slot268ConditionalJackpotController(
                    c.Resolve<Slot268JackpotProgressiveController>(),
                    c.Resolve<Slot268JackpotTooltipController>(),
                    c.Resolve<IDenominationController>()))
                .As<ISlot268JackpotProgressiveController>()
                .InstancePerLifetimeScope();

            RegisterTransitionControllers(builder);
            RegisterStateControllers(builder);

            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot268AnticipatorFactory(
                    c.Resolve<IReelEngine>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<ISlotUiControlFactory>()))
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ManualReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
            // The scatter icons come from IGraphicsSlotParams, which is Slot268SlotParams as
            // registered above, and are converted to a list of icon indices. The controller
            // receives that list together with the manual reel calculator and the anticipation
            // provider.
            builder.Register(c => new AnticipationController(
                    c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList((i) => i.IconIndex),
                    c.Resolve<IAnticipatorCalculator>(),
                    c.Resolve<IAnticipationProvider>()))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            // A TypedParameter of int supplies MachineId to the constructor parameter of type int.
            builder.RegisterType<Slot268ScatterGameController>().WithParameter(new TypedParameter(typeof(int), MachineId)).InstancePerLifetimeScope();
            builder.RegisterType<Slot268ScatterGameDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();
            // GameInfo is built from MachineId once during Load. The same object is passed to each
            // requestor this registration creates.
            builder.RegisterType<Slot277ScatterGameRequestor>().WithParameter(TypedParameter.From(new TelmeRia.Slot.ReplaceWithCommonClasses.GameInfo(MachineId))).InstancePerLifetimeScope();

            builder.RegisterType<Slot268GoodFortuneUiControl>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268GoodFortuneController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot269GoodFortuneDataProvider>().As<ISlot269GoodFortuneDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot269GoodFortuneStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            // Resolves the slot state listener and passes two fixed sound names.
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin_1")).InstancePerLifetimeScope();

            builder.RegisterType<FakeReelsController>().As<IFakeReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268FakeReelProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot268FallingWildsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268FallingWildsAnimationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268FreeSpinCounterPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268FreeSpinsCounterPanelComponent>().InstancePerLifetimeScope();
            
            // Reads ISlot268FreeSpinConfig where the regular controller reads the respins config,
            // and takes the free-spin named icon controllers. Those are registered below this
            // point, which works because the lambda resolves them only when this controller is
            // created.
            builder.Register(c => new Slot268WalkingWildFreeSpinsController(
            c.Resolve<IFramePulse>(),
            c.Resolve<ISlot268RegularConfig>(),
            c.Resolve<ISlot268FreeSpinConfig>(),
            c.ResolveNamed<IMovableIconsController>(RightToLeftFreeSpinsController),
            c.ResolveNamed<IMovableIconsController>(LeftToRightFreeSpinsController),
            c.Resolve<Slot268WalkingWildSoundController>(),
            c.ResolveNamed<IMovableIconsController>(CollisionFreeSpinsController)))
        .InstancePerLifetimeScope();

            builder.RegisterType<Slot268WalkingWildFreeSpinsComponent>().InstancePerLifetimeScope();

            // These mirror the regular icon controllers but use the fs container name. They still
            // take ISlot268RegularConfig and the same named conventions, so within a scope they
            // share those instances with the regular controllers.
            builder.Register(c => new RightToLeftIconsController(
                    WalkingWildsFsContainerName,
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<ISlot268RegularConfig>(),
                    c.ResolveNamed<IMovableIconsNameConvention>(RightToLeft)))
                .As<IMovableIconsController>()
                .Named<IMovableIconsController>(RightToLeftFreeSpinsController)
                .InstancePerLifetimeScope();

            builder.Register(c => new LeftToRightIconsController(
                    WalkingWildsFsContainerName,
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<ISlot268RegularConfig>(),
                    c.ResolveNamed<IMovableIconsNameConvention>(LeftToRight)))
                .As<IMovableIconsController>()
                .Named<IMovableIconsController>(LeftToRightFreeSpinsController)
                .InstancePerLifetimeScope();

            builder.Register(c => new RightToLeftIconsController(
                    WalkingWildsFsContainerName,
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<ISlot268RegularConfig>(),
                    c.ResolveNamed<IMovableIconsNameConvention>(Collision)))
                .As<IMovableIconsController>()
                .Named<IMovableIconsController>(CollisionFreeSpinsController)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers this game's transition controllers as ITransitionController. Each reference
        /// controller is given a TransitionIndex built from a transition type and two state names,
        /// which identifies the transition it belongs to.
        /// </summary>
        private static void RegisterTransitionControllers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot268StopEndReSpinsTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268BeginReSpinsTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            // Also registered as a TransitionControllerBase named RegularStop, so the
            // ReferenceTransitionController at the end receives this same per-scope instance. It
            // takes the RegularSounds keyed sound model.
            builder.RegisterType<Slot268RegularStopTransitionController>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).As<ITransitionController>().Named<TransitionControllerBase>(RegularStop).InstancePerLifetimeScope();

            // Registered as itself too, so it can be resolved by concrete type; the generic
            // ReferenceTransitionController registrations below are parameterised by this type.
            builder.RegisterType<Slot268ReSpinsTransitionController>().AsSelf().As<ITransitionController>().InstancePerLifetimeScope();
            // The two generic reference controllers differ only in their TransitionIndex. One uses
            // the conditional response transition from "Stop" to "Jackpot", the other the
            // StopToFreeSpin transition from "Stop" to "FreeSpin".
            builder.RegisterType<ReferenceTransitionController<Slot268ReSpinsTransitionController>>()
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("Stop", "Jackpot")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReferenceTransitionController<Slot268ReSpinsTransitionController>>()
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<TelmeRia.Core.BaseGame.GameStateMachine.Transitions.StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The ResolvedParameter matches any constructor parameter of type
            // TransitionControllerBase and fills it with the RegularStop named instance. The index
            // points at the MakeRequestToStopScatter transition between "MakeRequest" and "Stop".
            builder.RegisterType<ReferenceTransitionController>()
                .WithParameter(new ResolvedParameter((info, context) => info.ParameterType == typeof(TransitionControllerBase), (info, context) => context.ResolveNamed<TransitionControllerBase>(RegularStop)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<TelmeRia.Core.BaseGame.GameStateMachine.Transitions.MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Adds the five state controllers under one service, so they can be resolved together as a
        /// collection of IStateMachineStateController.
        /// </summary>
        private static void RegisterStateControllers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot268JackpotStateController>().As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268ScatterStateController>().As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268GoodFortuneStateController>().As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268FreeSpinRecoveryStateController>().As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268FreeSpinsStateController>().As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
    }
}
