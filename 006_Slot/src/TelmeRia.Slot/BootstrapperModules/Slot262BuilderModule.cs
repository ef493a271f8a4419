/*
 * Registers slot 262's components in an Autofac container builder, on top of the multi-engine
 * registrations its base module makes. The custom config is loaded once per lifetime scope for the
 * current slot id and served under every config interface listed. Most other registrations build
 * their components from values read off that one instance. The Slot221 bet manager is likewise one
 * shared instance per scope behind its three service types, and the slot params and feature bet
 * pieces receive it. StaticEngineIndexes derives the engines outside the respin mode from the
 * config's mode-to-engine map, and the sticky-icon and cash components take that list.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.Slot262;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot242.Footer;
using TelmeRia.Slot.Slot.Slot242.Popups;
using TelmeRia.Slot.Slot.Slot252.Footer;
using TelmeRia.Slot.Slot.Slot262;
using TelmeRia.Slot.Slot.Slot262.Cash;
using TelmeRia.Slot.Slot.Slot262.Conditions;
using TelmeRia.Slot.Slot.Slot262.FeatureBet;
using TelmeRia.Slot.Slot.Slot262.FreeSpinCounter;
using TelmeRia.Slot.Slot.Slot262.GameStateMachine;
using TelmeRia.Slot.Slot.Slot262.IconEnumerator;
using TelmeRia.Slot.Slot.Slot262.Jackpot;
using TelmeRia.Slot.Slot.Slot262.Popups;
using TelmeRia.Slot.Slot.Slot262.ReelMultiplier;
using TelmeRia.Slot.Slot.Slot262.Scatter;
using TelmeRia.Slot.Slot.Slot262.StickyIcons;
using TelmeRia.Slot.Slot.Slot262.StickyIcons.RandomReels;
using IGameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;
using IGenericGameStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 262, on slot 252's: its config and slot params (the regular reels and slot 137's respin rows),
    /// the respins state machine of slot 137's family with 262's transitions, its feature bet (the reels the multipliers
    /// play on: slot 221's bet manager), and what the components its builder adds take.
    /// </summary>
    public class Slot262BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations run first. For a service registered both there and here, a single
            // Autofac Resolve returns the later registration, so these entries take precedence.
            base.Load(builder);

            // The config is read on first resolve in a scope, for whatever id
            // ICurrentSlotIdStorage holds at that moment. All the As clauses belong to one
            // registration, so each interface resolves to that same object within the scope, and
            // the later Resolve<Slot262Config> calls in this module reuse it.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot262Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<IJackpotConfig, ISlot262RegularConfig, ISlot262MultipliersConfig>()
                .As<ISlot262RandomReelsConfig, ISlot262RespinsConfig, ISlot262ScatterConfig>()
                .As<ISlot262SmartFakeReelsConfig, ISlotSwitcherModesEngineConfig>()
                .InstancePerLifetimeScope();

            // One bet manager per scope answers for Slot221BetManager, FeatureBetFeatureManager
            // and GameFeatureManager alike, so the slot params built below and every other
            // consumer of these types share its state.
            builder.RegisterType<Slot221BetManager>().AsSelf().As<FeatureBetFeatureManager>().As<GameFeatureManager>().InstancePerLifetimeScope();
            builder.RegisterType<FeatureBetMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot262FeatureBetComponent>().InstancePerLifetimeScope();
            // With no lifetime clause this is instance-per-dependency: each resolve builds a new
            // popup controller. ExternallyOwned keeps the container from disposing these when the
            // scope ends.
            builder.RegisterType<Slot221FeatureBetPopupController<Slot221FeatureBetPopup>>().ExternallyOwned();

            builder.Register(c =>
                {
                    // Config and bet manager are resolved while the registration delegate runs.
                    // The lambda handed to PostConstructionFactory.Create then closes over the two
                    // instances and not over c, which Autofac does not allow to be used once this
                    // delegate has returned.
                    var slotConfig = c.Resolve<Slot262Config>();
                    var betManager = c.Resolve<FeatureBetFeatureManager>();
                    return PostConstructionFactory.Create(() => new Slot262SlotParams(slotConfig, betManager));
                })
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot262RandomReelsProvider>().As<ISlot262RandomReelsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot262IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterComponent<Slot242Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252TotalWinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot262ReelMultiplierComponent>().AsSelf().As<ISlot262ReelMultiplierMonitor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot262ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // Six behaviors share the IStateMachineBehavior service. Resolving
            // IEnumerable<IStateMachineBehavior> yields them in registration order, while a single
            // Resolve gets the last one, so reordering these lines changes what a collection
            // consumer sees.
            builder.RegisterType<ScatterResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot262GameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope answers both the base-game IGameStateMachine alias
            // and IRespinsStateMachine, so respin code and general game code drive the same
            // machine.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<IGameStateMachine, IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            // The panel gets a fresh name convention object and the config's
            // RespinCounterUpdateDelay at construction. Both the concrete type and
            // ISlot137RespinCounterPanel resolve to this one instance.
            builder.Register(c => new Slot137RespinCounterPanelComponent(new Slot137RespinCounterNameConvention(), c.Resolve<Slot262Config>().RespinCounterUpdateDelay))
                .As<Slot137RespinCounterPanelComponent, ISlot137RespinCounterPanel>()
                .InstancePerLifetimeScope();

            // StaticEngineIndexes flattens every engine list in SlotModeEngineIndexes, drops the
            // indexes GetModeEngineIndexes gives for RespinSlotMode, and removes repeats. For
            // example, with mode lists [0], [1, 2, 3] and [1, 4] and respin indexes [1, 2, 3], the
            // result is [0, 4]. A new array is computed on each call.
            builder.Register(c =>
                {
                    var config = c.Resolve<Slot262Config>();
                    return new Slot262StickyIconComponent(config.StickyIconsIds, config.FrameIconId, config.StickyIconId,
                        config.RegularEngineIndex, StaticEngineIndexes(config));
                })
                .As<Slot262StickyIconComponent, ISlot262StickyController>()
                .InstancePerLifetimeScope();

            // StickyIconsIds.ToArray() gives the component an array taken at construction, and
            // StaticEngineIndexes runs again here, yielding an equal but separate array. Both
            // Resolve<Slot262Config> calls return the same per-scope config.
            builder.Register(c => new Slot262IconsCashComponent(new Slot137IconsValueProvider(), c.Resolve<IStartGameResponseProvider>(),
                    c.Resolve<Slot262Config>().StickyIconsIds.ToArray(), StaticEngineIndexes(c.Resolve<Slot262Config>())))
                .InstancePerLifetimeScope();

            // One controller serves both popup interfaces, so anything in this scope asking for
            // ISlot242PopupController gets slot 262's controller.
            builder.RegisterType<Slot262PopupController>().As<ISlot262PopupController>().As<ISlot242PopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot262ScatterGameSelectorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot262FreeSpinCounterComponent>().InstancePerLifetimeScope();

            // The state machine passed here is the GenericStateMachine alias, not the one the
            // respins adapter is registered under. Autofac throws on resolve unless that service
            // is registered in the scope.
            builder.Register(c => new Slot262JackpotComponent(
                    c.Resolve<Slot262Config>().JackpotProgressiveIds,
                    c.Resolve<Slot262Config>(),
                    c.Resolve<IGenericGameStateMachine>()))
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot155JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>())).InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
            // The draw-order list puts the scatter id first and then every multiplier icon in the
            // config's order. With ScatterIconId 10 and AllMultiplierIcons [20, 21] it is [10, 20,
            // 21]; an id present in both would appear twice.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new[] { c.Resolve<Slot262Config>().ScatterIconId }.Concat(c.Resolve<Slot262Config>().AllMultiplierIcons).ToList()))
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Only the scatter icon is listed, with the animation name "anim" and a single
            // "anticipation" entry.
            builder.Register(c => new LandedIconComponent(new[] { c.Resolve<Slot262Config>().ScatterIconId }.ToList(), "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // the scatter's landing on the regular reels, as 252's module lands it
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(
                    new[] { c.Resolve<Slot262Config>().RegularEngineIndex }, false, c.Resolve<Slot262Config>().ScatterIconId))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        // the engines the respins do not play on (their sticky and cash icons are shown on these)
        private static int[] StaticEngineIndexes(Slot262Config config) =>
            config.SlotModeEngineIndexes.Values.SelectMany(e => e).Except(config.GetModeEngineIndexes(config.RespinSlotMode)).Distinct().ToArray();
    }
}
