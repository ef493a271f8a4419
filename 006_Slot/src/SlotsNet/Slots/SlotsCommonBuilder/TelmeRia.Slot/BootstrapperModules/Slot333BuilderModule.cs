/*
 * Registers the services that make up slot 333 with Autofac, combining its own types with types
 * reused from other slot families and from shared infrastructure. Load runs the base multi-engine
 * registrations first and then calls private helpers, each of which registers one area of the
 * game. Most services are scoped per lifetime scope, so every consumer in one scope shares one
 * instance, while registrations marked externally owned create a new instance on each resolve.
 * Respin and recovery flows are wired as chains of named registrations: an action provider or
 * worker is registered under a string name, and a WorkerTransitionController selects it by that
 * name and pairs it with a transition index. Where a service is registered more than once, a
 * single resolve returns the last registration and a collection resolve returns all of them, so
 * the order of the helper calls matters.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot305.Anticipation;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot313.Config;
using TelmeRia.Slot.Slot.Slot313.Progressive;
using TelmeRia.Slot.Slot.Slot317;
using TelmeRia.Slot.Slot.Slot320.Respins;
using TelmeRia.Slot.Slot.Slot326.Chips;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.Footer;
using TelmeRia.Slot.Slot.Slot326.IconEnumerator;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Respin.Animations;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot326.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot333;
using TelmeRia.Slot.Slot.Slot333.AnimationComponents;
using TelmeRia.Slot.Slot.Slot333.Anticipation;
using TelmeRia.Slot.Slot.Slot333.Conditions;
using TelmeRia.Slot.Slot.Slot333.Jackpot;
using TelmeRia.Slot.Slot.Slot333.Modules;
using TelmeRia.Slot.Slot.Slot333.Configs;
using TelmeRia.Slot.Slot.Slot333.FakeReels;
using TelmeRia.Slot.Slot.Slot333.Features;
using TelmeRia.Slot.Slot.Slot333.Footer;
using TelmeRia.Slot.Slot.Slot333.Respins;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.PrizesIncrease;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.RemainingSpins;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.Multiplier;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.StartRespins;
using TelmeRia.Slot.Slot.Slot333.Respins.Workers;
using TelmeRia.Slot.Slot.Slot333.ResponseProviders;
using TelmeRia.Slot.Slot.Slot333.Sounds;
using TelmeRia.Slot.Slot.Slot333.Sticky;
using TelmeRia.Slot.Slot.Slot333.Transitions;
using TelmeRia.Slot.Slot.Slot280.ReelsEngine;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot278.Animations;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicAssets;
using TelmeRia.Shared.Popups.StartSlot.DynamicAssets.CloseButton;
using TelmeRia.Shared.Popups.StartSlot.DynamicAssets.Default;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;
using Slots.Common.DynamicAssets.Templates;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module for slot 333 that only adds registrations; the lambdas passed to Register run
    /// when a service is first resolved in a scope, not when Load runs.
    /// </summary>
    public class Slot333BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Passed through TypedParameter.From, which matches constructor parameters by type, so
        /// this value fills the string parameter of Slot333FreeSpinsCounterComponent.
        /// </summary>
        private string FsCounter = "fs_counter";

        /// <summary>
        /// Names for the worker registrations; nameof makes each constant equal to its own
        /// identifier (Workers.StopToRespins is the string "StopToRespins"), so renaming a constant
        /// renames its registration too.
        /// </summary>
        public class Workers
        {
            public const string SlotStop = nameof(SlotStop);
            public const string StopToRespins = nameof(StopToRespins);
            public const string BeginRespins = nameof(BeginRespins);
            public const string BonusToBeginRespins = nameof(BonusToBeginRespins);
            public const string BonusRecoveryToBeginRespins = nameof(BonusRecoveryToBeginRespins);
            public const string StopToEndRespins = nameof(StopToEndRespins);
            /// <summary>
            /// Used for two transitions in RegisterRespinsWorkers, InitGame and FreeSpinRecovery
            /// into RespinsRecovery, so both controllers receive the same per-scope worker
            /// instance.
            /// </summary>
            public const string InitToRespinRecovery = nameof(InitToRespinRecovery);
            public const string FreeSpinRecoveryToRespinRecovery = nameof(FreeSpinRecoveryToRespinRecovery);
        }

        /// <summary>
        /// Each name is used for both an ISlotActionProvider and an IWorker registration; Autofac
        /// keys named services by name and service type together, so reusing one string across the
        /// two types does not collide.
        /// </summary>
        private const string ReSpinsStart = nameof(ReSpinsStart);
        private const string ReSpinsStop = nameof(ReSpinsStop);

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that any service registered here that the base also registers takes
            // precedence, because Autofac returns the last registration on a single resolve.
            base.Load(builder);

            RegisterPopupLoader(builder);
            RegisterBonus(builder);

            builder.RegisterModule<Slot333JackpotModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot333StateMachineModule>();
            builder.RegisterModule<Slot333FreeSpinsModule>();

            // ToList builds a new list from the configured draw order, so the component holds its
            // own list rather than the config's sequence.
            builder.Register(c => new Slot333MultiEngineIconsDrawOrderComponent(c.Resolve<Slot333IconsConfig>()
                    .IconDrawOrder.ToList()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333SlotParams>().InstancePerLifetimeScope();
            // Registers whatever PostConstructionFactory.Create returns as IGraphicsSlotParams,
            // given a delegate that resolves the per-scope Slot333SlotParams registered just
            // above.
            builder.Register(c => PostConstructionFactory.Create(() => c.Resolve<Slot333SlotParams>()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            // Slot333Config is resolved four times, but because it is registered per lifetime
            // scope all four reads come from one loaded config; the background name and the
            // regular, free-spin and respin backgrounds are passed in that order.
            builder.Register(c => new Slot333CustomBackgroundComponent(c.Resolve<IEventAggregator>(), c.Resolve<Slot333Config>().BackgroundName, c.Resolve<Slot333Config>().RegularBackground, c.Resolve<Slot333Config>().FreeSpinBackground, c.Resolve<Slot333Config>().RespinBackground))
                .InstancePerLifetimeScope();

            // Exposed under two interfaces with one per-scope instance, so the engine detector and
            // the respin detector seen by consumers are the same object.
            builder.RegisterType<ReSpinsActivityEngineDetector>()
                .As<IActivityEngineDetector>()
                .As<IActivityReSpinDetector>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333RespinsTransitionComponent>().InstancePerLifetimeScope();

            RegisterFooter(builder);
            RegisterRespinsPopups(builder);
            RegisterRespinsTransitions(builder);
            // The icon enumerator from slot 326 is reused here and supplied wherever
            // IconEnumeratorComponent is requested.
            builder.RegisterType<Slot326IconEnumeratorComponent>().As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333GameMusicController>().InstancePerLifetimeScope();
            // The reel engine from slot 280 is supplied wherever ReelEngineComponentBase is
            // requested.
            builder.RegisterType<Slot280ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            builder.RegisterType<Slot333FreeSpinsCounterComponent>()
                .WithParameter(TypedParameter.From(FsCounter))
                .InstancePerLifetimeScope();

            RegisterLandingAnimations(builder);
            RegisterAnimationComponents(builder);
            RegisterConfigs(builder);
            RegisterWorkers(builder);
            RegisterAnticipation(builder);
            // Runs after RegisterRespinsPopups, so its Slot333ReSpinPanelController is the last
            // registration of ISlot326ReSpinPanelController and is what a single resolve returns;
            // swapping the two calls would change which panel controller is used.
            RegisterRespins(builder);
            RegisterFakeReels(builder);
            RegisterSounds(builder);
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            // Registered as its concrete type only, so consumers must depend on
            // Slot333RandomSlotSoundsComponent itself.
            builder.RegisterType<Slot333RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }

        private void RegisterFakeReels(ContainerBuilder builder)
        {
            // The fake-reel update components from slot 311 are reused for init and free-spin
            // recovery, while the make-request update uses this slot's own type.
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot333FakeReelsMakeRequestUpdateComponent>().InstancePerLifetimeScope();

            // Supplies mystery icons to whichever slot 311 types request
            // ISlot311MysteryIconProvider.
            builder.RegisterType<Slot333MysteryIconProvider>()
                .As<ISlot311MysteryIconProvider>()
                .InstancePerLifetimeScope();
            
            // Autofac applies decorators in registration order, so a resolved IFakeReelsProvider
            // is the transpose decorator wrapping the mystery-icon decorator, which wraps
            // Slot333FakeReelsProvider; reordering these two lines changes which step runs on the
            // outside.
            builder.RegisterDecorator<Slot333MysteryIconFakeReelsProviderDecorator, IFakeReelsProvider>();
            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();

            // Decorators apply to this registration even though they are declared before it,
            // because Autofac attaches decorators by service type rather than by position.
            builder.RegisterType<Slot333FakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimations(ContainerBuilder builder)
        {
            // Union removes duplicates, so with chips {5, 6}, jackpot chips {6, 7} and scatter 9
            // the component gets [5, 6, 7, 9]; the two string arguments are passed as given.
            builder.Register(c => new LandedIconComponent(c.Resolve<ISlot326ChipsConfig>().ChipIconIds
                        .Union(c.Resolve<ISlot326ChipsConfig>().JackpotChipIconIds)
                        .Union(new List<int> { c.Resolve<Slot333IconsConfig>().ScatterIconId })
                        .ToList(),
                    "anim",
                    new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // First landing animator, covering only the scatter icon and taking its win and
            // per-reel limits from the icons config.
            builder.Register(c => new ParametricLandingAnimationComponent<Slot333LandingAnimator>(c.Resolve<Slot333IconsConfig>().EnginesIndexes,
                    true, c.Resolve<Slot333IconsConfig>().MaxIconsToWin,
                    c.Resolve<Slot333IconsConfig>().MaxIconOnReel,
                    new int[] { c.Resolve<Slot333IconsConfig>().ScatterIconId }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Second landing animator, covering regular and jackpot chips; in the positions where
            // the first animator takes MaxIconsToWin and MaxIconOnReel it gets a fixed 1 and five
            // entries of 3.
            builder.Register(c => new ParametricLandingAnimationComponent<Slot333LandingAnimator>(c.Resolve<Slot333IconsConfig>().EnginesIndexes,
                    true, 1, new[] { 3, 3, 3, 3, 3 },
                    c.Resolve<ISlot326ChipsConfig>().ChipIconIds
                        .Union(c.Resolve<ISlot326ChipsConfig>().JackpotChipIconIds)
                        .ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // With two ILandingAnimator registrations, a single resolve returns the chip animator
            // (registered last) and a collection resolve returns both in registration order.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
        }

        private void RegisterRespinsTransitions(ContainerBuilder builder)
        {
            // Start of the respin-start chain: this provider is named ReSpinsStart, the worker
            // below takes it by that name, and the transition controller below takes the worker by
            // the same name.
            builder.RegisterType<Slot326ReSpinsSlotStartActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Named<ISlotActionProvider>(ReSpinsStart)
                .InstancePerLifetimeScope();

            // Slot320RunActionWorker is registered twice under different names, so the start and
            // stop workers are separate instances, each wrapping its own action provider.
            builder.RegisterType<Slot320RunActionWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ReSpinsStart))
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(ReSpinsStart)
                .InstancePerLifetimeScope();

            // Attaches the start worker to the Respins to MakeRequest transition;
            // ITransitionController is registered many times, so consumers need a collection
            // resolve to see all of them.
            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(ReSpinsStart))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Start of the matching respin-stop chain, built the same way under the ReSpinsStop
            // name.
            builder.RegisterType<Slot326ReSpinsSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Named<ISlotActionProvider>(ReSpinsStop)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320RunActionWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ReSpinsStop))
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(ReSpinsStop)
                .InstancePerLifetimeScope();

            // Both this controller and the next cover MakeRequest to Stop with different
            // transition types, and both receive the same per-scope ReSpinsStop worker.
            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(ReSpinsStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(ReSpinsStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterFooter(ContainerBuilder builder)
        {
            // Each footer registration replaces the base service type with a slot 326 or slot 333
            // implementation.
            builder.RegisterType<Slot326TotalWinAnimationComponent>().As<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
        }

        private void RegisterRespinsPopups(ContainerBuilder builder)
        {
            builder.RegisterType<Slot326ReSpinPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326ReSpinController>().As<IRespinController>().InstancePerLifetimeScope();
            // A later registration in RegisterRespins supersedes this one for single resolves of
            // ISlot326ReSpinPanelController, because it is registered after it.
            builder.RegisterType<Slot326ReSpinPanelController>().As<ISlot326ReSpinPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot333ReSpinPopupController>().As<ISlot326ReSpinPopupController>().InstancePerLifetimeScope();

            // With no sharing option, an externally owned registration creates a new instance on
            // each resolve, and the container never disposes it.
            builder.RegisterType<Slot333SingleStructureReSpinsStartPopupButtonCloseController>()
                .ExternallyOwned();

            builder.RegisterType<Slot333SingleStructureReSpinsStartButtonCloseController>()
                .As<IReSpinsStartPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CollapsingWinEndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            // Adds the single-structure end-of-respins popup registrations, configured with the
            // DefaultDelegate closing structure.
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.DefaultDelegate));

            // Each respin popup type (prizes increase, remaining spins, multiplier) gets the same
            // three registrations: a per-scope auto-close controller, an externally owned popup
            // controller created per resolve, and a configurator exposed through the generic
            // interface closed over that popup type.
            builder.RegisterType<Slot333DefaultAutoCloseController<Slot333PrizesIncreasePopup>>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333DefaultAutoClosePopupController<Slot333PrizesIncreasePopup>>()
                .AsSelf()
                .ExternallyOwned();

            // Because the configurator interface is generic over the popup type, each popup's
            // controllers can resolve only the configurator registered for their own type.
            builder.RegisterType<Slot333PrizesIncreasePopupConfigurator>()
                .As<ISlot333PopupConfigurator<Slot333PrizesIncreasePopup>>()
                .InstancePerLifetimeScope();

            // Remaining spins
            builder.RegisterType<Slot333DefaultAutoCloseController<Slot333RemainingSpinsPopup>>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333DefaultAutoClosePopupController<Slot333RemainingSpinsPopup>>()
                .AsSelf()
                .ExternallyOwned();

            builder.RegisterType<Slot333RemainingSpinsPopupConfigurator>()
                .As<ISlot333PopupConfigurator<Slot333RemainingSpinsPopup>>()
                .InstancePerLifetimeScope();

            // Multiplier
            builder.RegisterType<Slot333DefaultAutoCloseController<Slot333MultiplierPopup>>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333DefaultAutoClosePopupController<Slot333MultiplierPopup>>()
                .AsSelf()
                .ExternallyOwned();

            builder.RegisterType<Slot333MultiplierPopupConfigurator>()
                .As<ISlot333PopupConfigurator<Slot333MultiplierPopup>>()
                .InstancePerLifetimeScope();
        }

        private void RegisterBonus(ContainerBuilder builder)
        {
            // The bonus animation receives the sound model keyed "RegularSounds"; ForKeyed matches
            // the constructor parameter of type IReelSoundModel.
            builder.RegisterType<Slot333BonusAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            // Adapts the external bonus game to the common bonus flow for SpinResponse; the
            // ResponseConverter and response modifier registered below are part of the same bonus
            // path.
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            builder.RegisterType<DefaultSpinBonusResponseProviderModifier>().As<ISpinResponseModifier>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333BonusGameTypeProvider>().As<ISlotBonusGameTypeProvider>().InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            // Supplies this slot's one-per-reel calculator wherever IAnticipatorCalculator is
            // requested.
            builder.RegisterType<Slot333OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
            // The predicate matches a constructor parameter declared exactly as IList<int> and
            // supplies a new list holding only the scatter icon id, created on each construction.
            builder.RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => new List<int> { c.Resolve<Slot333IconsConfig>().ScatterIconId }))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
            // Same scatter-only list as for AnticipationController, given to the slot 305
            // anticipator factory.
            builder.RegisterType<Slot305AnticipatorFactory>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => new List<int> { c.Resolve<Slot333IconsConfig>().ScatterIconId }))
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }

        private void RegisterAnimationComponents(ContainerBuilder builder)
        {
            // Regular spins receive the "RegularSounds" model, while the free-spin and scatter
            // animations below receive "FreeSpinsSounds".
            builder.RegisterType<Slot333RegularSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333FreeSpinsAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333ScatterAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
        }

        private void RegisterConfigs(ContainerBuilder builder)
        {
            // Loads the slot 333 config once per lifetime scope for the current slot id; every
            // projection below reads from that single instance, so the config is not reloaded for
            // each sub-config.
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot333Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // Each following line exposes one part of the loaded config as its own service, some
            // under an interface and some under the property's own type.
            builder.Register(c => c.Resolve<Slot333Config>().Switcher).As<ISlotSwitcherModesEngineConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot333Config>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot333Config>().ScatterAnticipation).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot333Config>().Anticipation).As<IAnticipationConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot333Config>().Regular)
                .InstancePerLifetimeScope();
            // Slot326Config is built by Autofac from its constructor, and EngineConfig, ReSpins,
            // LandingConfig and Slot below are read from that one per-scope instance rather than
            // from Slot333Config.
            builder.RegisterType<Slot326Config>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot333Config>().BaseConfig).As<ISlot326BaseConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot333Config>().ChipsConfig).As<ISlot326ChipsConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot326Config>().EngineConfig).As<ISlot269EngineConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot326Config>().ReSpins)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot326Config>().LandingConfig).As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot326Config>().Slot).InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The slot 278 stop worker is registered under Workers.SlotStop with the
            // "RegularSounds" model; the shown code uses no transition controller for it.
            builder.RegisterType<Slot278SlotStopWorker>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.SlotStop).InstancePerLifetimeScope();
        }

        private void RegisterPopupLoader(ContainerBuilder builder)
        {
            // Both popup controllers are externally owned, so each resolve creates a fresh one
            // that the container does not dispose.
            builder.RegisterType<StartSlotPopupWithDynamicAssetsController>().ExternallyOwned();
            // TypedParameter.From("anim") fills the controller's string-typed constructor
            // parameter with this value.
            builder.RegisterType<ShowStartSlotPopupController>()
                .WithParameter(TypedParameter.From("anim"))
                .ExternallyOwned();

            builder.RegisterType<StartSlotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ShowStartSlotController>().As<IStartSlotPopupController>().InstancePerLifetimeScope();
            // Two IDynamicAssetsContentFactory registrations: a single resolve returns the
            // close-button factory registered last, and a collection resolve returns both.
            builder.RegisterType<DynamicAssetsSlotStartPopupFactory>()
                .As<IDynamicAssetsContentFactory>()
                .InstancePerLifetimeScope();
            builder.RegisterType<DynamicAssetsSlotStartWithCloseButtonPopupFactory>()
                .As<IDynamicAssetsContentFactory>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot307StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot317InfoTooltipComponent>().InstancePerLifetimeScope();
        }

        private void RegisterRespins(ContainerBuilder builder)
        {
            // Slot326SlotSwitcherComponent is registered later for ISlotSwitcher, so a single
            // resolve returns it rather than Slot313EmptySlotSwitcher.
            builder.RegisterType<Slot313EmptySlotSwitcher>().As<ISlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326CashIconsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326CashIconsController>().As<ICashIconsController<CashIconItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot333RespinClearIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot333ReSpinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot333StickyIconsIconsController>().As<ISlot326StickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot333FlyIconController>().As<Slot326FlyIconController>().InstancePerLifetimeScope();
            // As plus AsSelf with one per-scope instance means consumers of the interface and of
            // the concrete type share the same object; the same holds for the panel controller and
            // the slot switcher below.
            builder.RegisterType<Slot326ChipsValueProvider>().As<ISlot326ChipsValueProvider>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot333StickyIconsControl>().As<ISlot326StickyUiControl>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333ReSpinPanelController>().As<ISlot326ReSpinPanelController>().AsSelf().InstancePerLifetimeScope();
            // Fake reels are controlled by the multi-engine controller, with config reels prepared
            // by the default preparer.
            builder.RegisterType<MultiEngineFakeReelsController>().As<IFakeReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
            builder.RegisterType<Slot333ClearRespinsIconsController>().As<ISlot326ClearRespinsIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot326SlotSwitcherComponent>().As<ISlotSwitcher>().AsSelf().InstancePerLifetimeScope();
            // Supplies the multi-engine icon model that does not recreate icons wherever
            // DefaultIconModelComponent is requested.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            RegisterRespinsWorkers(builder);
        }

        private void RegisterRespinsWorkers(ContainerBuilder builder)
        {
            // Each transition worker is registered under a Workers name; the controllers below
            // select a worker by that name, so a name that does not match a worker here fails at
            // resolve time.
            builder.RegisterType<Slot333BeginRespinTransitionControllerWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.BeginRespins)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333BonusBeginRespinTransitionControllerWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.BonusToBeginRespins)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333BonusRecoveryBeginRespinTransitionControllerWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.BonusRecoveryToBeginRespins)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333EndReSpinTransitionControllerControllerWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.StopToEndRespins)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333RestoreReSpinsTransitionControllerWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.InitToRespinRecovery)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333StopToRespinTransitionControllerWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.StopToRespins)
                .InstancePerLifetimeScope();

            // Pairs the recovery worker with the InitGame to RespinsRecovery transition; the next
            // registration reuses the same worker for FreeSpinRecovery to RespinsRecovery.
            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.InitToRespinRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToRespinsRecovery<SpinResponse>>("InitGame", "RespinsRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.InitToRespinRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<FreeSpinRecoveryToRespinsRecovery<SpinResponse>>("FreeSpinRecovery", "RespinsRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Stop to EndOfRespins runs the end-of-respins worker.
            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.StopToEndRespins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // BonusRecovery to BeginRespins uses this slot's own transition type, while the plain
            // Bonus to BeginRespins below uses the generic one.
            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.BonusRecoveryToBeginRespins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot333BonusRecoveryToBeginRespinsTransition<SpinResponse>>("BonusRecovery", "BeginRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.BonusToBeginRespins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<BonusToBeginRespins<SpinResponse>>("Bonus", "BeginRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The Workers.BeginRespins worker is attached to Stop to BeginRespins.
            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.BeginRespins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Stop to Respins runs the stop-to-respins worker; together with the registration
            // above it, two distinct transitions leave the Stop state, each with its own worker.
            builder.RegisterType<TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(Workers.StopToRespins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }
    }
}
