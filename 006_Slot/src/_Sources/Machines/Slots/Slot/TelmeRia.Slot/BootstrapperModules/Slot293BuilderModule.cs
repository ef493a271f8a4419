/*
 * Configures the Autofac container for one slot game by layering game-specific registrations over
 * those of MultiEngineComponentsBuilderModule. Load first runs the base registrations. It then
 * adds feature modules, state machine adapters and behaviors, footer and config objects, reel
 * engine parts, jackpot, free-spin, scatter and watermark collaborators, and finally the
 * worker-backed state machine controllers. Most services are shared per lifetime scope, so every
 * consumer in one scope gets the same instance. The ExternallyOwned types get a new instance on
 * each resolve and the container does not dispose them. Config sections are all taken from one
 * Slot275Config loaded for the current slot id.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot204;
using TelmeRia.Slot.Slot.Slot253;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot269;
using TelmeRia.Slot.Slot.Slot269.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot275;
using TelmeRia.Slot.Slot.Slot275.Config;
using TelmeRia.Slot.Slot.Slot275.ExtraWinLine;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using TelmeRia.Slot.Slot.Slot275.Watermark;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using TelmeRia.Slot.Slot.Slot285;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot293;
using TelmeRia.Slot.Slot.Slot293.Footer;
using TelmeRia.Slot.Slot.Slot293.FreeSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot;
using TelmeRia.Slot.Slot.Slot293.ReSpins.Popups;
using TelmeRia.Slot.Slot.Slot293.Scatter;
using TelmeRia.Slot.Slot.Slot293.Workers;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;
using Monosyne.Components.Common.Reactive.Result;
using Monosyne.Components.Common.Time.Scaled;
using Monosyne.Core.Logging;
using Monosyne.Ext;
using Monosyne.Ext.Clipping;
using Monosyne.Scene.Common.Animator2D;
using Slots.Common;
using Slots.Common.StagesBase;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module for this slot; all of its work happens in Load, with two private helpers for
    /// the worker-backed state controllers.
    /// </summary>
    public class Slot293BuilderModule : MultiEngineComponentsBuilderModule
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Called by Autofac while the container is being built; nothing is instantiated here, and
        /// every lambda below runs only when its service is first resolved in a scope.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs before the registrations below; for a single-instance resolve Autofac uses the
            // last registration of a service, so a service registered both in the base and here
            // resolves to the one made here.
            base.Load(builder);

            #region PAYTABLE_MODULE

            // Nested modules are loaded into the same builder, so their registrations follow the
            // same last-wins rule as the ones in this method.
            builder.RegisterModule<PaytableModule>();

            #endregion

            #region RESPINS_POPUPS

            // Respin popup infrastructure; the end-popup data it needs comes from the
            // IEndReSpinsPopupDataProvider registered further down.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule<SplitedPopupsReSpinsEndPopupModule>();

            #endregion

            #region WATERMARK_MODULE

            // The watermark item type given here must match the Slot270WaterItem used by the
            // watermark providers and engine controller registered below.
            builder.RegisterModule<WatermarkModule<Slot270WaterItem>>();

            #endregion

            #region INFRASTRUCTURE

            // The slot id is read when GameInfo is first resolved in a scope, not when the
            // container is built, so ICurrentSlotIdStorage must already hold the right id by then.
            builder
                .Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // Namespace-qualified to pick the ResponseConverter from TelmeRia.Core.ReelNetAPI.
            builder.RegisterType<Core.ReelNetAPI.ResponseConverter>()
                .InstancePerLifetimeScope();

            builder.RegisterType<OutOfCoinsComponent>()
                .InstancePerLifetimeScope();

            // One adapter instance per scope backs both interfaces, so game state and respin state
            // are read through the same object; because As is used without AsSelf, the concrete
            // type itself cannot be resolved.
            builder
                .RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .InstancePerLifetimeScope()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>();
            // First of three IStateMachineBehavior registrations in this method; resolving
            // IEnumerable<IStateMachineBehavior> returns all of them in registration order, while
            // a single resolve returns only the last one registered.
            builder
                .RegisterType<Slot293StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Respin end-popup data comes from this provider.
            builder
                .RegisterType<CollapsingWinEndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Registered last among the behaviors here, so a plain single resolve of
            // IStateMachineBehavior yields this one.
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Both detector interfaces share one instance per scope.
            builder.RegisterType<ReSpinsActivityEngineDetector>()
                .As<IActivityEngineDetector>()
                .As<IActivityReSpinDetector>()
                .InstancePerLifetimeScope();
            // Exposed only through the interface, so callers cannot resolve it by its concrete
            // type.
            builder.RegisterType<Slot293ReSpinsStartController>()
                .As<IReSpinsStartPopupController>()
                .InstancePerLifetimeScope();
            // ExternallyOwned with no lifetime given means Autofac's default of a new instance per
            // resolve, and disposal is left to whoever resolved it.
            builder.RegisterType<Slot293RespinLightsController>()
                .As<IRespinLightsController>()
                .ExternallyOwned();
            // The popup controller, background controller and win animator below follow the same
            // per-resolve, caller-disposed rule, and each can be resolved only by its concrete
            // type.
            builder.RegisterType<Slot293ReSpinsStartPopupController>()
                .ExternallyOwned();
            builder.RegisterType<Slot293BackgroundController>()
                .ExternallyOwned();
            builder
                .RegisterType<Slot293ReSpinsWinAnimator>()
                .ExternallyOwned();

            #endregion

            #region FOOTER

            // One footer instance per scope serves both as the FooterComponent base and as
            // ITotalWinController, so total-win updates and footer display share state.
            builder.RegisterType<Slot293FooterComponent>()
                .As<FooterComponent>()
                .As<ITotalWinController>()
                .InstancePerLifetimeScope();
            // Replaces the footer event sender base type with the slot-specific subclass for
            // anyone requesting FooterEventSenderComponent.
            builder
                .RegisterType<Slot293FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            // Registered by concrete type only; consumers must depend on Slot293TotalWinCalculator
            // directly.
            builder
                .RegisterType<Slot293TotalWinCalculator>()
                .InstancePerLifetimeScope();

            #endregion

            #region SLOT_PARAMS

            // OnActivated runs PostConstruction after the constructor and property injection
            // complete, once per created instance, so once per scope here.
            builder.RegisterType<Slot293SlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());
            // Forwards IGraphicsSlotParams to the already registered Slot293SlotParams, so both
            // names yield the same per-scope object and PostConstruction is not repeated.
            builder
                .Register(c => c.Resolve<Slot293SlotParams>())
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Loads the custom config once per scope for the current slot id; every config section
            // registered below is read from this single loaded object.
            builder
                .Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot275Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // The watermark, win-line and icon config registrations each expose one property of
            // the loaded Slot275Config, so they share its per-scope instance.
            builder
                .Register(c => c.Resolve<Slot275Config>().WatermarkIconsConfig)
                .As<IWatermarkIconsConfig>()
                .InstancePerLifetimeScope();
            builder
                .Register(c => c.Resolve<Slot275Config>().WinLinesConfig)
                .As<Slot275WinLinesConfig>()
                .InstancePerLifetimeScope();
            builder
                .Register(c => c.Resolve<Slot275Config>().IconsConfig)
                .As<Slot275IconsConfig>()
                .InstancePerLifetimeScope();

            #endregion

            #region Scene

            // Created directly with no dependencies, one per scope.
            builder.Register(c => new Slot253SwitcherConfig())
                .As<ISlotSwitcherModesEngineConfig>()
                .InstancePerLifetimeScope();

            #endregion

            #region Slot engine

            // Icon initialization component, shared per scope.
            builder.RegisterType<Slot293InitIconsComponent>()
                .InstancePerLifetimeScope();

            // The slot-specific reel view modifier is used wherever IViewReelsModifier is
            // injected.
            builder
                .RegisterType<Slot293ViewReelsModifier>()
                .As<IViewReelsModifier>()
                .InstancePerLifetimeScope();
            // Only the Core.Conditions interface is exposed.
            builder.RegisterType<Slot293ConditionRegistrar>()
                .As<Core.Conditions.IConditionRegistrar>()
                .InstancePerLifetimeScope();
            // AsSelf keeps the concrete type resolvable alongside ISlotSwitcher with one shared
            // instance; TypedParameter.From(0) fills a constructor parameter of type int with 0
            // instead of leaving it to the container.
            builder.RegisterType<Slot269SlotSwitcherComponent>()
                .AsSelf()
                .As<ISlotSwitcher>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(0));

            // The default reel engine stays resolvable by concrete type, separate from the
            // ReelEngineComponentBase registration that follows.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();
            // Constructed by hand with a fixed argument; exposed only as ReelEngineComponentBase,
            // so consumers must request the base type.
            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            // ToList hands the component its own List built from the configured icon order, which
            // requires Slot275IconsConfig to resolve first.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot275IconsConfig>().IconsOrderList.ToList()))
                .InstancePerLifetimeScope();

            // The same instance acts as the FreeSpinAnimationComponent and as an
            // ISlotActionProvider.
            builder
                .RegisterType<Slot293RespinFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .As<ISlotActionProvider>()
                .InstancePerLifetimeScope();

            // Added as a SpinGameLogicComponentListener.
            builder.RegisterType<RespinsAutoSpinAnimationComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            // Replaces DefaultIconModelComponent with the multi-engine variant.
            builder
                .RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // The IReelSoundModel constructor argument is resolved by the key "RegularSounds";
            // resolving this provider fails if no keyed registration with that key exists.
            builder
                .RegisterType<Slot275ScatterWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"));

            // Per-resolve and caller-disposed; the popup data provider, game data provider and
            // requestor that follow are shared per scope.
            builder
                .RegisterType<Slot293ScatterGamePopupController>()
                .ExternallyOwned();
            builder
                .RegisterType<Slot293ScatterGamePopupDataProvider>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot293ScatterGameDataProvider>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot277ScatterGameRequestor>()
                .InstancePerLifetimeScope();

            // Sticky icons, cash icons and the icons controller are each shared per scope and
            // resolvable only by concrete type.
            builder
                .RegisterType<Slot293StickyIconsController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot293CashIconsController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot293CashIconsComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot293IconsController>()
                .InstancePerLifetimeScope();

            // The respin panel component and its controller are both scoped, so the controller and
            // the panel it drives share scope lifetime.
            builder
                .RegisterType<Slot253RespinPanelComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot253RespinPanelController>()
                .As<IRespinPanelController>()
                .InstancePerLifetimeScope();

            // Jackpot group: the component plus controller, data, panel, icons, popup and sound
            // pieces are each one per scope and exposed through their interfaces, so they all
            // reference the same jackpot state within a scope.
            builder
                .RegisterType<Slot275JackpotComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot275JackpotController>()
                .As<ISlot275JackpotController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot275JackpotDataProvider>()
                .As<ISlot275JackpotDataProvider>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot275JackpotPanelController>()
                .As<ISlot275JackpotPanelController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot275JackpotIconsController>()
                .As<ISlot275JackpotIconsController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot275JackpotPopupController>()
                .As<ISlot275JackpotPopupController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot275JackpotSoundsController>()
                .As<ISlot275JackpotSoundsController>()
                .InstancePerLifetimeScope();
            // Slot-specific jackpot frame, popup, animation and ready-jackpot pieces are
            // resolvable only by concrete type, except the frame controller, which is reached
            // through IJackpotFrameController.
            builder
                .RegisterType<Slot293JackpotFrameController>()
                .As<IJackpotFrameController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot293MultiJackpotPopupController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot293JackpotAnimationController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot293ReadyJackpotProvider>()
                .InstancePerLifetimeScope();

            // Free-spin panel component plus facade, controller, background, extra-win-line and
            // panel registrations, each shared per scope.
            builder.RegisterType<Slot287FreeSpinsPanelComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot275PopupFacade>()
                .As<ISlot275PopupFacade>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinController>()
                .As<ISlot275FreeSpinController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot275BackgroundController>()
                .As<IAnimatedBackgroundController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot275ExtraWinLineController>()
                .As<ISlot275ExtraWinLineController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot275FreeSpinsPanelController>()
                .As<ISlot275FreeSpinsPanelController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinsPanelDataProvider>()
                .As<ISlot275FreeSpinsPanelDataProvider>()
                .InstancePerLifetimeScope();

            // One data provider instance serves watermark data and the initialize-state query.
            builder.RegisterType<Slot275WatermarkDataProvider>()
                .As<IWatermarkDataProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializeStateProvider>()
                .InstancePerLifetimeScope();
            // One state provider instance serves watermark state and initialization.
            builder.RegisterType<Slot275WatermarkStateProvider>()
                .As<IWatermarkStateProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializer>()
                .InstancePerLifetimeScope();
            // The string "frame_holder" fills the constructor's string parameter; AsSelf keeps the
            // concrete type resolvable next to IWatermarkEngineController with one shared
            // instance.
            builder.RegisterType<WatermarkEngineController<Slot270WaterItem>>()
                .As<IWatermarkEngineController>()
                .AsSelf()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("frame_holder"));

            // Replaces AutoSpinsFreeSpinsSoundComponent with the Slot204 sound component.
            builder.RegisterType<Slot204SoundComponent>()
                .As<AutoSpinsFreeSpinsSoundComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            // SlotCenteringComponent requests receive the layout-based subclass.
            builder
                .RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            #endregion

            // The controllers resolve their workers lazily inside lambdas, so registering workers
            // after the controllers is fine as long as both finish before the container is built.
            RegisterStmControllers(builder);
            RegisterWorkers(builder);
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Each controller wraps one worker, the IStageHolder and a fixed label; all twelve are
        /// registered as IStateMachineStateController, so they are consumed together as an
        /// enumerable in the order listed here.
        /// </summary>
        private void RegisterStmControllers(ContainerBuilder builder)
        {
            // Each lambda resolves its worker from the same scope, so the controller and any other
            // consumer of that worker share one instance.
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293ExtraWinLineWorker>(), c.Resolve<IStageHolder>(), "ExtraWinLine"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293WildWinLineWorker>(), c.Resolve<IStageHolder>(), "WildWinLine"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293JackpotWorker>(), c.Resolve<IStageHolder>(), "Jackpot"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293FreeSpinsStartWorker>(), c.Resolve<IStageHolder>(), "BeginFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293FreeSpinsRecoveryWorker>(), c.Resolve<IStageHolder>(), "FreeSpinRecovery"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293EndOfFreeSpinsWorker>(), c.Resolve<IStageHolder>(), "EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293ReSpinsStartWorker>(), c.Resolve<IStageHolder>(), "BeginRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293ReSpinsRecoveryWorker>(), c.Resolve<IStageHolder>(), "RespinsRecovery"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293ReSpinsPackWorker>(), c.Resolve<IStageHolder>(), "NewReSpinsPack"))
               .As<IStateMachineStateController>()
               .InstancePerLifetimeScope();
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293ReSpinsEndWorker>(), c.Resolve<IStageHolder>(), "EndOfRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            // Pairs Slot293ReSpinsWorker with the label "Stop"; the label is passed exactly as
            // written.
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293ReSpinsWorker>(), c.Resolve<IStageHolder>(), "Stop"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Last controller in the sequence.
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot293OpenScatterPopupWorker>(), c.Resolve<IStageHolder>(), "ScatterMiniGame"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the twelve workers by concrete type only; each is referenced by exactly one
        /// controller above, and removing one makes resolving its controller fail.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Scoped lifetime keeps each worker state consistent between its controller and other
            // consumers in the scope.
            builder.RegisterType<Slot293JackpotWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot293WildWinLineWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot293ExtraWinLineWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot293EndOfFreeSpinsWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot293FreeSpinsStartWorker>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot293FreeSpinsRecoveryWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot293ReSpinsStartWorker>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot293ReSpinsRecoveryWorker>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot293ReSpinsEndWorker>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot293ReSpinsPackWorker>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot293ReSpinsWorker>()
               .InstancePerLifetimeScope();

            builder.RegisterType<Slot293OpenScatterPopupWorker>()
                .InstancePerLifetimeScope();
        }

        #endregion
    }
}
