/*
 * Builds the Autofac registrations for the slot 277 game on top of the shared multi-engine setup.
 * `Load` runs the base registrations first. It then adds shared and game-specific modules, one
 * jackpot panel module per named jackpot, state machine behaviors, config sections, components and
 * replacements for base service types. The custom config is loaded once per lifetime scope for the
 * current slot id, and many later registrations read plain values from its sections. This means
 * components get numbers and names rather than the whole config. Nearly every registration is
 * `InstancePerLifetimeScope`, so the components of one scope share single instances. The last two
 * registrations link a worker, found by name, to a transition controller.
 */
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.Slot277;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Progress;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Scatter;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.SuperFreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.TotalBetMultiplier;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot277;
using TelmeRia.Slot.Slot.Slot277.Animations;
using TelmeRia.Slot.Slot.Slot277.FakeReels;
using TelmeRia.Slot.Slot.Slot277.Footer;
using TelmeRia.Slot.Slot.Slot277.GoodFortune;
using TelmeRia.Slot.Slot.Slot277.Icons;
using TelmeRia.Slot.Slot.Slot277.Jackpot;
using TelmeRia.Slot.Slot.Slot277.Modules;
using TelmeRia.Slot.Slot.Slot277.Progress.Workers;
using TelmeRia.Slot.Slot.Slot277.ResponseProvider;
using TelmeRia.Slot.Slot.Slot277.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot277.StateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon.Slot237;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Extends the multi-engine builder module. Registrations added here come after the base ones,
    /// so wherever both register the same service, Autofac's last-registration default makes the
    /// version here the one that is resolved.
    /// </summary>
    public class Slot277BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Key for the named worker registration and for the parameter that selects it further
        /// down. `nameof` yields the text "SlotStopEventWorker", and both uses must stay equal or
        /// the worker can't be found.
        /// </summary>
        const string SlotStopEventWorker = nameof(SlotStopEventWorker);

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that every later registration of the same service overrides the base
            // one instead of being overridden by it.
            base.Load(builder);

            // The adapter is closed over `SpinResponse`, the response type used by every generic
            // registration in this module.
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<TelmeRia.Shared.Slot.Footer.Modules.FooterCommonModule>();

            // Game-specific feature modules; their own registrations are added to the same
            // builder.
            builder.RegisterModule<Slot277FreeSpinsModule>();
            builder.RegisterModule<Slot277AverageBetModule>();
            builder.RegisterModule<Slot277SuperBonusModule>();
            builder.RegisterModule<Slot277ScatterModule>();
            builder.RegisterModule<Slot277ProgressionModule>();

            builder.RegisterModule<JackpotPanelCommonModule>();

            // One panel item module per named jackpot, five in all. The same five jackpots are
            // keys in the id mapping registered below, so adding a jackpot means updating both
            // places.
            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Slot277SuperBonus));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Slot277MajorBonus));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Slot277GrandBonus));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Slot277MinorBonus));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Slot277MegaJackpot));

            // All three behaviors are registered as `IStateMachineBehavior`. Resolving
            // `IEnumerable<IStateMachineBehavior>` yields all of them, while a single resolve
            // returns the last one registered.
            builder.RegisterType<Slot277SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ExtraWinBeforeBonusStateMachineBehaviour<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // The slot id is read when `GameInfo` is first resolved in a scope, not when the
            // container is built.
            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // Loads the custom config at most once per scope. Every section registration below
            // resolves this same instance, so all sections come from one load.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot277Config>(
                    c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // The Regular section is registered under its own type, so components can take just
            // this section as a dependency.
            builder.Register(c => c.Resolve<Slot277Config>().Regular)
                .InstancePerLifetimeScope();

            // Construction goes through `PostConstructionFactory.Create`. The result is exposed
            // only as `IGraphicsSlotParams`, so `Slot277SlotParams` itself can't be resolved from
            // this registration.
            builder.Register(
                    c => PostConstructionFactory.Create(
                            () => new Slot277SlotParams(c.Resolve<Slot277Config>().Regular, c.Resolve<IConditionProvider>()))).As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // One Progress instance serves both interfaces. Its concrete type is not registered.
            builder.Register(c => c.Resolve<Slot277Config>().Progress)
                .As<ISlot277ProgressConfig>()
                .As<ISlot237ChestConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot277Config>().SlotSwitcher)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot277Config>().FreeSpins)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot277Config>().SuperFreeSpins)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot277Config>().Scatter)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot277Config>().Bonus)
                .InstancePerLifetimeScope();

            // Maps each named jackpot to an integer id. A duplicate key in this collection
            // initializer would make `Dictionary.Add` throw `ArgumentException` when the mapping
            // is first resolved.
            builder.Register(c => new JackpotTypeToIdMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    {NamedJackpot.Slot277SuperBonus, 2},
                    {NamedJackpot.Slot277MajorBonus, 3},
                    {NamedJackpot.Slot277GrandBonus, 4},
                    {NamedJackpot.Slot277MegaJackpot, 5},
                    {NamedJackpot.Slot277MinorBonus, 6},
                },
            }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();

            // Built with a one-element draw order list.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int> {1}))
                .InstancePerLifetimeScope();

            // Registered only as its concrete type, so it does not compete with the
            // `ReelEngineComponentBase` registration below.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot203JackpotTooltipComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277JackpotPanelStateComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277ModeSwitcherComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277SlotSwitcher>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot273IconsSwitcher>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277ReelSetRangeRandomizer>()
                .InstancePerLifetimeScope();

            // Concrete-type registrations like this one are resolvable only by their own type.
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();

            // Probability and minimal win multiplier are read from the Regular config once, when
            // the component is built for the scope.
            builder.Register(c => new Slot277GoodFortuneComponent(
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IConditionProvider>(),
                    c.Resolve<Slot277RegularConfig>().GoodFortuneProbability,
                    c.Resolve<Slot277RegularConfig>().GoodFortuneMinimalWinMultiplier)).
                InstancePerLifetimeScope();

            // `ExternallyOwned` keeps the container from disposing it. Without a lifetime setting,
            // each resolve creates a new controller, so whoever resolves it manages its lifetime.
            builder.RegisterType<PaytablePopupWithCloseSoundController>().As<PaytablePopupController>()
                .ExternallyOwned();

            // Plugs into the spin response modifier pipeline registered by the modifiable
            // providers module.
            builder.RegisterType<DefaultSpinBonusResponseProviderModifier>().As<ISpinResponseModifier>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277BonusGameTypeProvider>().As<ISlotBonusGameTypeProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinResponseTotalBetMultiplierService>().As<ITotalBetMultiplierService>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277ConditionRegistrar>().As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277FakeReelsProvider>().As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineFakeReelsController>().As<IFakeReelsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            // This line and the next few register game-specific subclasses under their base or
            // shared types, replacing the defaults for those services.
            builder.RegisterType<FooterWithGameStateMachine<Slot277Footer>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ConditionalRandomSlotSoundComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277PopupEventSenderComponent>()
                .As<PopupEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<NewGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();

            // Constructed with `true` and exposed as the base reel engine type.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            // The icon range start and end come from the Regular config. The config reels preparer
            // is resolved from the registration above.
            builder.Register(c => new Slot277IconEnumeratorComponent(
                    c.Resolve<IConfigReelsPreparer>(),
                    c.Resolve<Slot277RegularConfig>().StartRangeIcon,
                    c.Resolve<Slot277RegularConfig>().EndRangeIcon))
                .As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot231RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277BonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            // Uses the landed icons from config, a fixed animation name and a one-element array of
            // animation names.
            builder.Register(c => new LandedIconComponent(
                c.Resolve<Slot277RegularConfig>().LandedIcons,
                "anim",
                new[]
                {
                    "anticipation",
                }
            )).InstancePerLifetimeScope();

            // First of two `ILandingAnimator` registrations, this one built from the Regular
            // engine indexes. A plain `ILandingAnimator` resolve gets the free spins one that
            // follows, while `IEnumerable<ILandingAnimator>` gets both.
            builder.Register(c => new ParametricLandingAnimationComponent<Slot277ParametricLandingAnimator>(
                c.Resolve<Slot277RegularConfig>().EngineIndex.GetArray(),
                false,
                3,
                new int[]{1, 0, 1, 0, 1},
                new[]
                {
                    1,
                })).As<ILandingAnimator>().InstancePerLifetimeScope();

            // Same argument layout as above but driven by the free spins config: its engine
            // indexes and its box indexes.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                c.Resolve<Slot277FreeSpinsConfig>().EngineIndex.GetArray(),
                false,
                1,
                new int[]{1, 1, 1, 1, 1},
                c.Resolve<Slot277FreeSpinsConfig>().BoxesIndexes)).As<ILandingAnimator>().InstancePerLifetimeScope();

            // Three background state names come from the switcher config; the fourth is the fixed
            // "respin".
            builder.Register(c => new CustomBackgroundComponent(
                    c.Resolve<Slot277SlotSwitcherConfig>().BackgroundStatesHolderName,
                    c.Resolve<Slot277SlotSwitcherConfig>().BackgroundDefaultState,
                    c.Resolve<Slot277SlotSwitcherConfig>().BackgroundFreeSpinState,
                    "respin"))
                .InstancePerLifetimeScope();

            // Registered only by name. An unnamed `IWorker` resolve won't return it; the named
            // parameter below is what injects it.
            builder.RegisterType<Slot277SlotStopEventSenderWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(SlotStopEventWorker)
                .InstancePerLifetimeScope();
            
            // The controller's `IWorker` constructor parameter is filled with the named stop event
            // worker. Its `TransitionIndex` parameter identifies the conditional response
            // transition from "ExtraWin" to "Idle", tying this controller to that transition.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>(SlotStopEventWorker))                
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("ExtraWin", "Idle")))
                .InstancePerLifetimeScope();
        }
    }
}
