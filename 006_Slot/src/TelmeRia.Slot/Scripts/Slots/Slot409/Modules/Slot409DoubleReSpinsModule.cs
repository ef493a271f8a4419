/*
 * Wires the Autofac registrations for the double re-spins feature, in which two slot grids run
 * side by side with a third, middle panel. Load first adds the sticky-icon logic module. It then
 * registers the re-spin processors, the start and stop action providers, the engine providers and
 * the retrigger logic, followed by the icon setter, panels and counters. Shared string keys tie
 * each grid together: "GRID_0" pairs the left panel, left counter and the engine provider for the
 * left slot id, and "GRID_1" pairs the right ones. Most components are one instance per lifetime
 * scope, so everything resolved in a scope shares the same panels, counters and engine providers.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot409.Action.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.DoubleRsSpins.Processors;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    /// <summary>
    /// Autofac module whose public string constants serve as registration names. Each is built with
    /// nameof, so its value equals its identifier, and renaming a constant also changes the key
    /// that registrations and resolves must match.
    /// </summary>
    public class Slot409DoubleReSpinsModule : Autofac.Module
    {
        /// <summary>
        /// Name shared by the icon setter, the sticky icons provider and the engine provider built
        /// from DoubleRespinSlotMode.
        /// </summary>
        public const string DoubleReSpins = nameof(DoubleReSpins);

        /// <summary>
        /// Keys of the two start action providers, which are both collected into the StartAction
        /// controller.
        /// </summary>
        public const string DoubleReSpinsSlotStartRight = nameof(DoubleReSpinsSlotStartRight);
        public const string DoubleReSpinsSlotStartLeft = nameof(DoubleReSpinsSlotStartLeft);

        /// <summary>
        /// Keys of the two stop action providers, which are both collected into the StopAction
        /// controller.
        /// </summary>
        public const string DoubleReSpinsSlotStopRight = nameof(DoubleReSpinsSlotStopRight);
        public const string DoubleReSpinsSlotStopLeft = nameof(DoubleReSpinsSlotStopLeft);

        /// <summary>
        /// Names of the two MultipleSlotActionExecutionController instances. StartAction is
        /// injected into the pre-processor and StopAction into the main re-spins processor.
        /// </summary>
        public const string StartAction = nameof(StartAction);
        public const string StopAction = nameof(StopAction);


        /// <summary>
        /// Order here matters only where one service is registered twice, because Autofac resolves
        /// to the last registration unless PreserveExistingDefaults is used. Lambdas resolve their
        /// dependencies only when invoked, so named services from the helper methods can be used by
        /// registrations written above them.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Adds the sticky icon registrations as a nested module before this module's own
            // registrations.
            builder.RegisterModule<Slot409StickyDoubleRsLogicModule>();

            RegisterDoubleReSpinsProcessors(builder);
            RegisterActionProviders(builder);
            RegisterReelProviders(builder);

            RegisterRsLogic(builder);

            #region Double ReSpins icons setter

            // The constructor's int parameter gets 0 through a TypedParameter, which matches by
            // type, so every int parameter receives it. One instance is exposed as itself and,
            // under DoubleReSpins, as both the base class and the interface. Its
            // ISlotModeEnginesProvider is the DoubleReSpins-named provider rather than a per-grid
            // one.
            builder.RegisterType<Slot409DoubleRsIconsSetter>()
                .WithParameter(new TypedParameter(typeof(int), 0))
                .AsSelf()
                .Named<Slot409RsIconSetterBase>(DoubleReSpins)
                .Named<ISlot409RsIconSetter>(DoubleReSpins)
                .WithParameter(ResolvedParameter.ForNamed<ISlotModeEnginesProvider>(DoubleReSpins))
                .InstancePerLifetimeScope();

            #endregion

            #region Reels and Panels

            // Each panel gets its grid key, a scene object name and the chest types it shows:
            // Black and Brown for the right and left panels, White alone for the middle one.
            builder.Register(c =>
            {
                return new Slot409ReSpinsPanel(
                    "GRID_1",
                    "respin_panel_right", c.Resolve<ISlotSceneProvider>(), new[]
                    {
                        Slot409ChestType.Black,
                        Slot409ChestType.Brown,
                    });
            }).Named<Slot409ReSpinsPanel>("GRID_1")
                .InstancePerLifetimeScope();

            builder.Register(c =>
            {
                return new Slot409ReSpinsPanel(
                    "GRID_0",
                    "respin_panel_left", c.Resolve<ISlotSceneProvider>(), new[]
                    {
                        Slot409ChestType.Black,
                        Slot409ChestType.Brown,
                    });
            }).Named<Slot409ReSpinsPanel>("GRID_0")
                .InstancePerLifetimeScope();

            // In this module GRID_2 has no counter and no engine provider; only the panel
            // aggregation uses it.
            builder.Register(c =>
            {
                return new Slot409ReSpinsPanel(
                    "GRID_2",
                    "respin_panel_middle", c.Resolve<ISlotSceneProvider>(), new[]
                    {
                        Slot409ChestType.White,
                    });
            }).Named<Slot409ReSpinsPanel>("GRID_2")
                .InstancePerLifetimeScope();

            // Aggregates the panels in the order GRID_0, GRID_1, GRID_2. Each ResolveNamed returns
            // the scoped instance, so the aggregation holds the same panel objects that any other
            // consumer in the scope gets.
            builder.Register(c =>
            {
                return new Slot409ReSpinsPanelAggregationController(new []
                {
                    c.ResolveNamed<Slot409ReSpinsPanel>("GRID_0"),
                    c.ResolveNamed<Slot409ReSpinsPanel>("GRID_1"),
                    c.ResolveNamed<Slot409ReSpinsPanel>("GRID_2")
                });
            }).InstancePerLifetimeScope();

            builder.RegisterType<Slot409DoubleRsPanelController>()
                .InstancePerLifetimeScope();

            #endregion

            #region Counters

            // The left counter is keyed GRID_0, matching the left panel under the same key.
            builder.Register(c =>
            {
                return new Slot409ReSpinsCounter(
                    "GRID_0",
                    "rs_counter_left", c.Resolve<ISlotSceneProvider>());
            }).Named<Slot409ReSpinsCounter>("GRID_0")
                .InstancePerLifetimeScope();

            builder.Register(c =>
            {
                return new Slot409ReSpinsCounter(
                    "GRID_1",
                    "rs_counter_right", c.Resolve<ISlotSceneProvider>());
            }).Named<Slot409ReSpinsCounter>("GRID_1")
                .InstancePerLifetimeScope();

            // Aggregates the two counters in the order GRID_0, GRID_1.
            builder.Register(c =>
            {
                return new Slot409ReSpinsCounterAggregationController(new []
                {
                    c.ResolveNamed<Slot409ReSpinsCounter>("GRID_0"),
                    c.ResolveNamed<Slot409ReSpinsCounter>("GRID_1")
                });
            }).InstancePerLifetimeScope();

            // Builds the counter controller with the grid keys listed explicitly, GRID_0 then
            // GRID_1, matching the counters registered above.
            builder.Register(c =>
            {
                return new Slot409DoubleReSpinsCounterController(
                    c.Resolve<Slot409DoubleRsCounterProvider>(),
                    c.Resolve<Slot409ReSpinsCounterAggregationController>(),
                    new[]
                    {
                        "GRID_0",
                        "GRID_1"
                    });
            }).InstancePerLifetimeScope();

            // PreserveExistingDefaults keeps the lambda registration above as the default.
            // Resolving Slot409DoubleReSpinsCounterController therefore still yields the instance
            // with explicit grid keys, and this reflection registration shows up only when all
            // implementations are enumerated.
            builder.RegisterType<Slot409DoubleReSpinsCounterController>()
                .InstancePerLifetimeScope()
                .PreserveExistingDefaults();

            // One instance per scope, shared by the counter controller and the retrigger
            // controller, which both take it in their constructors.
            builder.RegisterType<Slot409DoubleRsCounterProvider>()
                .InstancePerLifetimeScope();

            #endregion

        }

        private void RegisterRsLogic(ContainerBuilder builder)
        {
            // The chest flow processor receives the sticky icons provider registered under
            // DoubleReSpins just below. That provider is in turn built around the
            // IStickyIconController named StickyDoubleReSpins.
            builder
                .RegisterType<Slot409DoubleRsChestFlowProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsProvider>(DoubleReSpins))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot409StickyIconsProvider>()
                .Named<Slot409StickyIconsProvider>(DoubleReSpins)
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("StickyDoubleReSpins"))
                .InstancePerLifetimeScope();

            // This type is registered twice. Without PreserveExistingDefaults, Autofac treats the
            // later lambda registration as the default, so resolving the type returns the instance
            // built there.
            builder.RegisterType<Slot409DoubleRsRetriggerController>()
                .InstancePerLifetimeScope();

            // Passes the two per-grid engine providers by name, GRID_0 before GRID_1. It also
            // passes the counter provider and counter aggregation that the counter controller
            // shares in this scope.
            builder.Register(c =>
            {
                return new Slot409DoubleRsRetriggerController(
                    c.Resolve<Slot409DoubleRsCounterProvider>(),
                    c.Resolve<Slot409ReSpinsCounterAggregationController>(),
                    c.Resolve<Slot409ParamsConfig>(),
                    c.Resolve<IResponseProvider<Slot409MaasSpinModel>>(),
                    c.ResolveNamed<ISlotModeEnginesProvider>("GRID_0"),
                    c.ResolveNamed<ISlotModeEnginesProvider>("GRID_1"),
                    c.Resolve<Slot409IconsConfig>());
            }).InstancePerLifetimeScope();

            builder.RegisterType<Slot409DoubleRsUiStateFacade>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each processor is exposed only through its interface and gets the
        /// Slot409StickyIconsController named StickyDoubleReSpins where it needs one. Each also
        /// gets the string "2" through a TypedParameter, which fills every string parameter. The
        /// order of fluent calls does not matter, so the parameter applies even though it follows
        /// InstancePerLifetimeScope.
        /// </summary>
        private void RegisterDoubleReSpinsProcessors(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot409DoubleBeginReSpinsProcessor>()
                .As<IBeginReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyDoubleReSpins"))
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), 2.ToString()));

            // The main re-spins processor also receives the StopAction controller, which runs the
            // right and left stop providers.
            builder
                .RegisterType<Slot409DoubleReSpinsProcessor>()
                .As<IReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyDoubleReSpins"))
                .WithParameter(ResolvedParameter.ForNamed<IMultipleSlotActionExecutionController>(StopAction))
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), 2.ToString()));

            builder
                .RegisterType<Slot409DoubleEndReSpinsProcessor>()
                .As<IEndReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyDoubleReSpins"))
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), 2.ToString()));

            builder
                .RegisterType<Slot409DoubleRecoveryReSpinsProcessor>()
                .As<IRecoveryReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyDoubleReSpins"))
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), 2.ToString()));

            // The pre-processor receives the StartAction controller instead, which runs the right
            // and left start providers.
            builder
                .RegisterType<Slot409DoubleReSpinsPreProcessor>()
                .As<IReSpinsPreProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<IMultipleSlotActionExecutionController>(StartAction))
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), 2.ToString()));
        }

        /// <summary>
        /// Builds four slot action providers, a start and a stop for each side, then groups them
        /// into the StartAction and StopAction controllers.
        /// </summary>
        private void RegisterActionProviders(ContainerBuilder builder)
        {
            #region Providers

            // The start providers set no instance scope, so Autofac's default applies and each
            // resolve creates a new provider. The left and right ones differ only in the slot id
            // read from Slot409SwitcherConfig.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot409SwitcherConfig>();
                var minigameDataProvider = c.Resolve<IConditionProvider>();
                var multiReelEngine = c.Resolve<IMultiReelEngine>();
                var originalGameConfigProvider = c.Resolve<IMultiGameConfig>();
                var multiGameConfigProvider = c.Resolve<ISlotSwitcherEngineConfig>();
                var reelsLinesObjectProvider = c.Resolve<IMultiEngineReelsLinesObject>();

                return new Slot409DoubleReSpinsSlotStartActionProvider(
                    config.DoubleReSpinsSlotLeftId,
                    minigameDataProvider,
                    multiReelEngine,
                    originalGameConfigProvider,
                    multiGameConfigProvider,
                    reelsLinesObjectProvider);
            }).Named<ISlotActionProvider<string>>(DoubleReSpinsSlotStartLeft);

            builder.Register(c =>
            {
                var config = c.Resolve<Slot409SwitcherConfig>();
                var minigameDataProvider = c.Resolve<IConditionProvider>();
                var multiReelEngine = c.Resolve<IMultiReelEngine>();
                var originalGameConfigProvider = c.Resolve<IMultiGameConfig>();
                var multiGameConfigProvider = c.Resolve<ISlotSwitcherEngineConfig>();
                var reelsLinesObjectProvider = c.Resolve<IMultiEngineReelsLinesObject>();

                return new Slot409DoubleReSpinsSlotStartActionProvider(
                    config.DoubleReSpinsSlotRightId,
                    minigameDataProvider,
                    multiReelEngine,
                    originalGameConfigProvider,
                    multiGameConfigProvider,
                    reelsLinesObjectProvider);
            }).Named<ISlotActionProvider<string>>(DoubleReSpinsSlotStartRight);

            // The stop providers take the sound model keyed RegularSounds and the multi-engine
            // response holder in place of the game config and reels-lines object. They are shared
            // per scope.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot409SwitcherConfig>();
                var minigameDataProvider = c.Resolve<IConditionProvider>();
                var multiReelEngine = c.Resolve<IMultiReelEngine>();
                var soundModel = c.ResolveKeyed<IReelSoundModel>("RegularSounds");
                var multiGameConfigProvider = c.Resolve<ISlotSwitcherEngineConfig>();
                var responseHolder = c.Resolve<IMultiEngineResponseHolder>();

                return new Slot409DoubleReSpinsSlotStopActionProvider(
                    config.DoubleReSpinsSlotLeftId,
                    minigameDataProvider,
                    multiReelEngine,
                    soundModel,
                    multiGameConfigProvider,
                    responseHolder);
            }).Named<ISlotActionProvider<string>>(DoubleReSpinsSlotStopLeft)
            .InstancePerLifetimeScope();

            builder.Register(c =>
            {
                var config = c.Resolve<Slot409SwitcherConfig>();
                var minigameDataProvider = c.Resolve<IConditionProvider>();
                var multiReelEngine = c.Resolve<IMultiReelEngine>();
                var soundModel = c.ResolveKeyed<IReelSoundModel>("RegularSounds");
                var multiEngineConfig = c.Resolve<ISlotSwitcherEngineConfig>();
                var responseHolder = c.Resolve<IMultiEngineResponseHolder>();

                return new Slot409DoubleReSpinsSlotStopActionProvider(
                    config.DoubleReSpinsSlotRightId,
                    minigameDataProvider,
                    multiReelEngine,
                    soundModel,
                    multiEngineConfig,
                    responseHolder);
            }).Named<ISlotActionProvider<string>>(DoubleReSpinsSlotStopRight)
            .InstancePerLifetimeScope();

            #endregion

            // Both controllers list the right provider before the left one and are driven by
            // IFramePulse. Each is one instance per scope, so its start providers are created once
            // per scope.
            builder.Register(c =>
            {
                return new MultipleSlotActionExecutionController(c.Resolve<IFramePulse>(), new ISlotActionProvider<string>[]
                {
                    c.ResolveNamed<ISlotActionProvider<string>>(DoubleReSpinsSlotStartRight),
                    c.ResolveNamed<ISlotActionProvider<string>>(DoubleReSpinsSlotStartLeft),
                });
            }).Named<IMultipleSlotActionExecutionController>(StartAction)
                .InstancePerLifetimeScope();

            builder.Register(c =>
            {
                return new MultipleSlotActionExecutionController(c.Resolve<IFramePulse>(), new ISlotActionProvider<string>[]
                {
                    c.ResolveNamed<ISlotActionProvider<string>>(DoubleReSpinsSlotStopRight),
                    c.ResolveNamed<ISlotActionProvider<string>>(DoubleReSpinsSlotStopLeft),
                });
            }).Named<IMultipleSlotActionExecutionController>(StopAction)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers one engine provider for each side slot id and one for DoubleRespinSlotMode.
        /// Each is registered under its concrete type and ISlotModeEnginesProvider with the same
        /// name, so a name resolved as either type yields the same scoped instance.
        /// </summary>
        private void RegisterReelProviders(ContainerBuilder builder)
        {
            // GRID_0 uses the left slot id, matching the left panel and counter under the same
            // key.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot409SwitcherConfig>();
                var switcherEngineConfig = c.Resolve<ISlotSwitcherEngineConfig>();
                var multiReelEngine = c.Resolve<IMultiReelEngine>();
                var mapping = c.Resolve<IMultiEngineReelMapping>();
                var responseProvider = c.Resolve<IResponseProvider<SpinResponse>>();

                return new DefaultModeEnginesProvider(
                    config.DoubleReSpinsSlotLeftId, 
                    switcherEngineConfig, 
                    multiReelEngine,
                    mapping,
                    responseProvider);
            }).Named
            <DefaultModeEnginesProvider>("GRID_0")
            .Named<ISlotModeEnginesProvider>("GRID_0")
            .InstancePerLifetimeScope();

            // GRID_1 uses the right slot id.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot409SwitcherConfig>();
                var switcherEngineConfig = c.Resolve<ISlotSwitcherEngineConfig>();
                var multiReelEngine = c.Resolve<IMultiReelEngine>();
                var mapping = c.Resolve<IMultiEngineReelMapping>();
                var responseProvider = c.Resolve<IResponseProvider<SpinResponse>>();

                return new DefaultModeEnginesProvider(
                    config.DoubleReSpinsSlotRightId,
                    switcherEngineConfig,
                    multiReelEngine,
                    mapping,
                    responseProvider);
            }).Named
            <DefaultModeEnginesProvider>("GRID_1")
            .Named<ISlotModeEnginesProvider>("GRID_1")
            .InstancePerLifetimeScope();

            builder.Register(c =>
            {
                var config = c.Resolve<Slot409SwitcherConfig>();
                var switcherEngineConfig = c.Resolve<ISlotSwitcherEngineConfig>();
                var multiReelEngine = c.Resolve<IMultiReelEngine>();
                var mapping = c.Resolve<IMultiEngineReelMapping>();
                var responseProvider = c.Resolve<IResponseProvider<SpinResponse>>();

                // Uses DoubleRespinSlotMode rather than a side slot id. This is the provider that
                // the icon setter receives.
                return new DefaultModeEnginesProvider(
                    config.DoubleRespinSlotMode,
                    switcherEngineConfig,
                    multiReelEngine,
                    mapping,
                    responseProvider);
            }).Named
            <DefaultModeEnginesProvider>(DoubleReSpins)
            .Named<ISlotModeEnginesProvider>(DoubleReSpins)
            .InstancePerLifetimeScope();

            #region Engines provider

            // Aggregates three providers in this order: the one named RegularReSpins, then GRID_1,
            // then GRID_0. GRID_1 is the provider built from the right slot id and GRID_0 the one
            // built from the left, whatever the local variable names say.
            builder.Register(c =>
            {
                var regularEngineProvider = c.ResolveNamed<DefaultModeEnginesProvider>("RegularReSpins");
                var leftEngineProvider = c.ResolveNamed<DefaultModeEnginesProvider>("GRID_1");
                var rightEngineProvider = c.ResolveNamed<DefaultModeEnginesProvider>("GRID_0");

                return new DefaultModeEngineAggregationProvider(new ISlotModeEnginesProvider[]
                {
                    regularEngineProvider,
                    leftEngineProvider,
                    rightEngineProvider,
                });
            }).InstancePerLifetimeScope();

            #endregion
        }
    }
}
