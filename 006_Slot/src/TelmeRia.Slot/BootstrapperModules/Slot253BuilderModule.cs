/*
 * Registers with Autofac, after the base module, the services of a slot 253 scope. These are the
 * respin state machine behaviors and adapter, a respins activity detector, Slot253Config loaded
 * for the current slot id with its switcher section, slot params and engines. The footer, respin,
 * sticky coin, free spins and jackpot controllers follow, then sounds and centering. Two helpers
 * add the landing animation, whose icons are flattened from the config's landing icon map, and
 * three transition controllers. Every registration is one instance per lifetime scope, so an
 * instance registered under several services is shared by all of them.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot214.Animations;
using TelmeRia.Slot.Slot.Slot253;
using TelmeRia.Slot.Slot.Slot253.Animations;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.FreeSpins;
using TelmeRia.Slot.Slot.Slot253.Icons;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot253.StateMachine;
using TelmeRia.Slot.Slot.Slot253.Sticky;
using TelmeRia.Slot.Slot.Slot253.Transitions;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 253's scope: the regular engine with its respins (coins stick on three one-line engines, a jackpot for each
    /// full mask of coins), the free spins panel and the jackpot panel. Slot253Builder adds these components to the slot.
    /// </summary>
    public class Slot253BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Four behaviors go in under IStateMachineBehavior, starting with 253's own extra win
            // behavior. Autofac keeps every registration, so a collection resolve yields them in
            // this order.
            builder.RegisterType<Slot253ExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // The fully qualified interface is the GameStateMachine-namespace one. One adapter
            // instance per scope serves it and IRespinsStateMachine.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            // One detector instance answers both IActivityEngineDetector and
            // IActivityReSpinDetector.
            builder.RegisterType<ReSpinsActivityEngineDetector>()
                .As<IActivityEngineDetector>()
                .As<IActivityReSpinDetector>()
                .InstancePerLifetimeScope();

            // The slot id is read at first resolve. One Slot253Config instance serves as itself,
            // ILandingIconsConfig and ICashIconConfig, and the landing helper reads its icons
            // through ILandingIconsConfig.
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot253Config>(c.Resolve<TelmeRia.Shared.Slot.ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<ILandingIconsConfig>()
                .As<ICashIconConfig>()
                .InstancePerLifetimeScope();
            // Exposes the SwitcherConfig property of the shared config as
            // ISlotSwitcherModesEngineConfig, read once per scope.
            builder.Register(c => c.Resolve<Slot253Config>().SwitcherConfig)
                .As<ISlotSwitcherModesEngineConfig>()
                .InstancePerLifetimeScope();

            // Autofac builds the params by constructor injection, then OnActivated calls
            // PostConstruction on the new instance before it is handed out. PostConstruction can
            // therefore rely on the injected dependencies.
            builder.RegisterType<Slot253SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());

            builder.RegisterType<Slot253MultiEngineIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            // The icon model that skips recreation replaces DefaultIconModelComponent for single
            // resolves.
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // Both engine components are built by hand: the default reel engine with 0 and the
            // reel engine with false. The second is exposed only as ReelEngineComponentBase.
            builder.Register(c => new MultiEngineWithConfigDefaultReelEngineComponent(0)).InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineReelEngineComponent(false)).As<TelmeRia.Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>().InstancePerLifetimeScope();

            // One footer instance is both the FooterComponent and the ITotalWinController of the
            // scope.
            builder.RegisterType<Slot253FooterComponent>()
                .As<FooterComponent>()
                .As<ITotalWinController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot253WinUpdater>().As<ISlot253WinUpdater>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253EventSender>().InstancePerLifetimeScope();

            builder.RegisterType<Slot253RespinController>().As<ISlot253RespinController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253RespinPanelComponent>().InstancePerLifetimeScope();
            // Each of these respin controllers is registered only under its interface, so
            // consumers must depend on the interface rather than the class.
            builder.RegisterType<Slot253RespinPanelController>().As<IRespinPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253RespinLightsController>().As<IRespinLightsController>().InstancePerLifetimeScope();
            builder.RegisterType<CatsController>().As<ICatsController>().InstancePerLifetimeScope();
            builder.RegisterType<ReelCoverController>().As<IReelCoverController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253FrameController>().As<IFrameController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253GemController>().As<IGemController>().InstancePerLifetimeScope();
            // The background and slot switchers resolve both by class and by interface to the same
            // per-scope instance.
            builder.RegisterType<Slot253BackgroundSwitcher>().AsSelf().As<IBackgroundSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253SlotSwitcherComponent>().AsSelf().As<ISlotSwitcher>().InstancePerLifetimeScope();

            builder.RegisterType<Slot253StickyIconsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253StickyIconsController>().As<IStickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253StickyIconsUiControl>().As<IStickyUiControl>().InstancePerLifetimeScope();
            // The coin values provider is shared between its class and ICoinsValuesProvider.
            // Slot137IconsValueProvider is reachable only as ICashIconsController.
            builder.RegisterType<Slot253CoinsValuesProvider>().AsSelf().As<ICoinsValuesProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137IconsValueProvider>().As<ICashIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253CashIconsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot253FreeSpinsPanelComponent>().InstancePerLifetimeScope();

            // Registered only as SpinGameLogicComponentListener, so it is found through that base
            // type.
            builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            // One animation instance serves as both the FreeSpinAnimationComponent and the
            // ILineAnimator.
            builder.RegisterType<Slot253RespinFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .As<ILineAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot253JackpotComponent>().InstancePerLifetimeScope();
            // One data provider instance answers three services: its class, IJackpotDataProvider
            // and IReadyJackpotProvider.
            builder.RegisterType<Slot253JackpotDataProvider>()
                .AsSelf()
                .As<IJackpotDataProvider>()
                .As<IReadyJackpotProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot253LastJackpotWonProvider>().As<ILastJackpotWonProvider>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanel<Slot253JackpotPanelItem>>().As<IJackpotPanel<Slot253JackpotPanelItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253JackpotAnimationManager>().As<IJackpotAnimationManager>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253JackpotWinAnimationProvider>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            // TypedParameter supplies "info_button" to the constructor's string-typed parameter.
            // Other parameters still come from the container.
            builder.RegisterType<InfoTooltipComponent>().WithParameter(TypedParameter.From("info_button")).InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.Components.SlotCenteringComponentLayout>().As<TelmeRia.Slot.Components.SlotCenteringComponent>().InstancePerLifetimeScope();

            BuildLandingAnimation(builder);
            BuildTransitions(builder);
        }

        /// <summary>
        /// Both components get the distinct icon ids of all landing icon lists. For a map of {0:
        /// [5, 7], 1: [7, 9]}, SelectMany gives 5, 7, 7, 9 and Distinct leaves 5, 7, 9. The result
        /// is a list for the landed icons and an array for the landing animator.
        /// </summary>
        private static void BuildLandingAnimation(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(), "anim", "anticipation"))
                .InstancePerLifetimeScope();
            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(
                    false, c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Three controllers go in under ITransitionController. A collection resolve gets all three
        /// in this order, while a single resolve gets only the recovery controller.
        /// </summary>
        private static void BuildTransitions(ContainerBuilder builder)
        {
            builder.RegisterType<Slot253BeginReSpinsTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253EndReSpinsTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253ReSpinsRecoveryTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
        }
    }
}
