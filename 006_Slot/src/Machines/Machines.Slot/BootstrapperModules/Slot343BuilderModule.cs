/*
 * Wires the Autofac registrations that assemble machine 343 out of its own components and ones
 * shared with other machines, on top of what the base multi-engine module registers. Load calls
 * base.Load first and then a fixed sequence of Register* helpers. A Slot343Config loaded once per
 * lifetime scope feeds most lambda registrations, so they all read the same config object. Named
 * workers are registered in one helper and picked up by key in another; this works because the
 * lambdas and keyed lookups run only when something is resolved, not while registering.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using Autofac.Features.Decorators;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SpinRequestor.Start;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot261;
using TelmeRia.Slot.Slot.Slot261.Animations;
using TelmeRia.Slot.Slot.Slot261.Conditions;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot278.Animations;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot292;
using TelmeRia.Slot.Slot.Slot307.Configs;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.CashIcons;
using TelmeRia.Slot.Slot.Slot309.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using TelmeRia.Slot.Slot.Slot309.ResponseModifier;
using TelmeRia.Slot.Slot.Slot309.WalkingIcons;
using TelmeRia.Slot.Slot.Slot333;
using TelmeRia.Slot.Slot.Slot333.Sounds;
using TelmeRia.Slot.Slot.Slot343;
using TelmeRia.Slot.Slot.Slot343.Conditions;
using TelmeRia.Slot.Slot.Slot343.FreeSpins;
using TelmeRia.Slot.Slot.Slot343.Modules;
using TelmeRia.Slot.Slot.Slot343.Progress;
using TelmeRia.Slot.Slot.Slot343.ResponseProvider;
using TelmeRia.Slot.Slot.Slot343.SlotWorkers;
using TelmeRia.Slot.Slot.Slot343.SpinRequestor;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module; subclasses can change the machine id and the slot-specific extras through
    /// the two virtual members.
    /// </summary>
    public class Slot343BuilderModule: MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Holds state-name constants as compile-time strings.
        /// </summary>
        public static class Slot343GameStateMachineStates
        {
            /// <summary>
            /// Same text as the key that RegisterWorkers uses for the DelayWorker and its
            /// Stop-to-Bonus transition controller.
            /// </summary>
            public const string StopToBonus = "StopToBonus";
        }
        
        /// <summary>
        /// Passed as the typed int argument to Slot261ScatterGameController in RegisterScatter, so
        /// an override changes the id that controller gets.
        /// </summary>
        protected virtual int MachineId => 343;
        
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that, for any service the base module also registers, the
            // registrations below come later; Autofac returns the last registration when a single
            // instance is requested.
            base.Load(builder);
            
            // Nested modules add their own registrations to the same builder, so their services
            // join the same container and lifetime scopes.
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot343AnticipationModule>();
            builder.RegisterModule<Slot343FreeSpinsModule>();
            builder.RegisterModule<Slot309ReelsSetterModule>();
            
            // The order of these helpers only matters where two of them register the same service
            // for single resolution; keyed names and lambdas are bound at resolve time, so a
            // helper may refer to a key that a later helper registers.
            RegisterStmControllers(builder);
            RegisterWorkers(builder);
            RegisterScatter(builder);
            RegisterWalkingIcons(builder);
            RegisterAverageBetCorrector(builder);
            RegisterFreeSpinsCounter(builder);
            RegisterImmediatelyStop(builder);
            RegisterProgress(builder);
            RegisterConfig(builder);
            RegisterResponseModifier(builder);
            RegisterLineActionProviders(builder);
            RegisterLandingAnimations(builder);
            RegisterSpinRequestor(builder);
            RegisterSounds(builder);
            RegisterBonus(builder);
            RegisterSlotSpecificModules(builder);

            // Nearly every registration in this module is InstancePerLifetimeScope, so all
            // consumers inside one scope share a single instance of each component.
            builder.RegisterType<Slot343TotalWinController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // Lambda registration so the constructor gets the literal true instead of an argument
            // chosen by Autofac.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // Innermost implementation of ISpinRequestor<SpinResponse>; the decorators registered
            // for this service wrap it.
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            // Autofac applies decorators in the order they are registered.
            // Slot343SpinRequestorDecorator is registered earlier, inside RegisterSpinRequestor,
            // so it wraps SpinRequestor first and this decorator wraps that result as the
            // outermost layer.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287FreeSpinsPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343SlotParams>().InstancePerLifetimeScope();
            // IGraphicsSlotParams is built from the scoped Slot343SlotParams through
            // PostConstructionFactory.Create; the scatter, wild and reel-count lookups below all
            // go through this service.
            builder.Register(c => PostConstructionFactory.Create(() => c.Resolve<Slot343SlotParams>())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // FooterComponent is registered again further down with Slot270FooterComponent. For a
            // single resolve Autofac uses the later one; this one is only returned when all
            // FooterComponent registrations are resolved as a collection.
            builder.RegisterType<FooterWithGameStateMachine<FooterWithTotalWinWithoutLines>>().As<FooterComponent>().InstancePerLifetimeScope();
            
            // ForKeyed with a string key and ForNamed in the helpers below select the same
            // registration, so every provider here asks for the one IReelSoundModel keyed
            // "RegularSounds".
            builder.RegisterType<Slot261RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            
            // Both condition registrars are registered for IConditionRegistrar. A consumer that
            // takes IEnumerable<IConditionRegistrar> gets both, in this order, and a single
            // resolve gets the Slot343 one.
            builder.RegisterType<Slot261ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot270FooterComponent<FooterWithFsModeConfiguration>>().As<FooterComponent>().InstancePerLifetimeScope();
            
            // TypedParameter.From(false) sets whichever bool constructor parameter the tooltip
            // has; Autofac matches it by type, not by name.
            builder.RegisterType<Slot283InfoTooltipComponent>()
                .WithParameter(TypedParameter.From(false))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309IconsSubstituter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343SwitcherController>()
                .As<ISlotSwitcherController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot278BackgroundController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309RestoreWalkingIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343CustomBackgroundController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343ProgressBarSizeCalculator>().As<IProgressBarSizeCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCoinsController>().As<ISlotCoinsController>().InstancePerLifetimeScope();
            
            // The draw order is read from the shared Slot343Config when the component is first
            // resolved in a scope, not when the module loads.
            builder
                .Register(c => new Slot333MultiEngineIconsDrawOrderComponent(c.Resolve<Slot343Config>().IconDrawOrder))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Virtual hook called last in Load, so an override replaces the jackpot module and
        /// bonus-type provider while keeping every other registration.
        /// </summary>
        protected virtual void RegisterSlotSpecificModules(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot343JackpotModule>();
            builder.RegisterType<Slot343BonusGameTypeProvider>().As<ISlotBonusGameTypeProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the bonus-game request path, the adapter from external bonus responses to
        /// SpinResponse, and a spin-response modifier for bonus providers.
        /// </summary>
        private void RegisterBonus(ContainerBuilder builder)
        {
            builder.RegisterType<Slot343EventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotStartGameRequestor>().As<ISlotStartGameRequestor>().InstancePerLifetimeScope();
            
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            // Registered as ISpinResponseModifier; if other modules add more, consumers that
            // resolve the collection get all of them.
            builder.RegisterType<DefaultSpinBonusResponseProviderModifier>().As<ISpinResponseModifier>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// The background sound component gets the state listener, the super free spins mode id
        /// from the config, and three sound names passed as literals.
        /// </summary>
        private void RegisterSounds(ContainerBuilder builder)
        {
            // A lambda is needed because a mode id taken from config and a string array cannot be
            // supplied by automatic constructor matching.
            builder.Register(c => 
                new Slot308BackgroundSoundComponent(
                    c.Resolve<SlotStateListenerComponent>(), 
                    c.Resolve<Slot343Config>().ModeIdConfig.SuperFreeSpinsModeId,
                    new []
                    {
                        "free_spins_bg", 
                        "reels_spin", 
                        "respins_music"
                    }))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot333RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Slot343SpinRequestor is registered only as itself, not as ISpinRequestor, so it does not
        /// replace the SpinRequestor registered in Load; code has to ask for the concrete type to
        /// get it.
        /// </summary>
        private void RegisterSpinRequestor(ContainerBuilder builder)
        {
            builder.RegisterType<Slot343IconModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343SpinRequestor>().AsSelf().InstancePerLifetimeScope();
            // Registered before the multi-engine decorator in Load, so this decorator sits
            // directly around SpinRequestor.
            builder.RegisterDecorator<Slot343SpinRequestorDecorator, ISpinRequestor<SpinResponse>>();
        }
        
        /// <summary>
        /// Sets up which icons play landing animations: a composite animator, one component for a
        /// combined set of icon ids, and two ILandingAnimator registrations.
        /// </summary>
        private void RegisterLandingAnimations(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            
            // The id list is the union of the scatter icon indices, the cash icon ids and the bee
            // icon id. Union drops repeats, so scatters [10], cash [11, 12] and bee 13 give [10,
            // 11, 12, 13], and a bee id that is also a scatter shows up once.
            builder.Register(c =>
                new LandedIconComponent(
                    c.Resolve<IGraphicsSlotParams>().ScatterIcons
                        .ToConvertedList(i => i.IconIndex)
                        .Union(c.Resolve<Slot343Config>().CashIconsConfig.CashIcons)
                        .ToList()
                        .Union(
                            new List<int>
                            {
                                c.Resolve<Slot343Config>().BeeIconId
                            })
                        .ToList(),
                    "anim",
                    new []{ "anticipation" }))
                .InstancePerLifetimeScope();
            
            // First ILandingAnimator: a ConditionalLandingAnimator over the scatter indices plus
            // the bee id, with the flag set to true. If the bee id equals a scatter id, Union
            // keeps only one copy.
            builder.Register(c =>
                new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(
                    true,
                    c.Resolve<IGraphicsSlotParams>().ScatterIcons
                        .ToConvertedList(i => i.IconIndex)
                        .Union(
                            new List<int>
                            {
                                c.Resolve<Slot343Config>().BeeIconId
                            }).ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            // Second ILandingAnimator: a BaseLandingAnimator for the bee id alone, with the flag
            // set to false. Consumers that resolve IEnumerable<ILandingAnimator> get both, in
            // registration order.
            builder.Register(c =>
                    new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(
                        false,
                        new []{ c.Resolve<Slot343Config>().BeeIconId }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Adds three more ISlotActionProvider&lt;WinLineActionType&gt; registrations on top of the
        /// one in Load. A collection resolve returns all four; a single resolve returns the Slot278
        /// provider because it is registered last.
        /// </summary>
        private void RegisterLineActionProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot292ScatterLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            // This provider takes the sound model keyed "FreeSpinsSounds" and the int argument 0,
            // both bound to constructor parameters by type.
            builder.RegisterType<Slot278FreeSpinWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(TypedParameter.From(0))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Exposes sections of Slot343Config as separate services. Every lambda resolves the same
        /// scoped Slot343Config, so within one scope all sections come from a single config load.
        /// </summary>
        private void RegisterConfig(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot343Config>().AnticipationConfiguration)
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();
            
            // The two anticipation calculator configs have the same type, so they are told apart
            // by name; a consumer must ask for "RegularAnticipationConfig" or
            // "SuperFreeSpinsAnticipationConfig" explicitly.
            builder.Register(c => c.Resolve<Slot343Config>().AnticipationCalculatorConfig)
                .Named<AnticipationCalculatorConfig>("RegularAnticipationConfig" )
                .InstancePerLifetimeScope();
            
            // The super free spins name points to the section stored as
            // Slot309AnticipationCalculatorConfig in Slot343Config.
            builder.Register(c => c.Resolve<Slot343Config>().Slot309AnticipationCalculatorConfig)
                .Named<AnticipationCalculatorConfig>("SuperFreeSpinsAnticipationConfig")
                .InstancePerLifetimeScope();
            
            // With no As clause these are registered under the runtime type each lambda returns,
            // so consumers ask for the section type itself.
            builder.Register(c => c.Resolve<Slot343Config>().ModeIdConfig)
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot343Config>().ScatterGameConfig)
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot343Config>().ProgressConfig)
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot343Config>().SwitcherConfig)
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot343Config>().SubstituteConfig)
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot343Config>().DigitAnimationConfig)
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot343Config>().SuperFreeSpinsConfig)
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot343Config>().ReelsSetterConfig)
                .InstancePerLifetimeScope();
            
            // Cash icons are exposed through ISlot307CashIconsConfig, so code shared with machine
            // 307 reads the cash icon ids from this machine's config.
            builder.Register(c => c.Resolve<Slot343Config>().CashIconsConfig)
                .As<ISlot307CashIconsConfig>()
                .InstancePerLifetimeScope();

            // Registered after the section lambdas but still usable by them, because the lambdas
            // run only at resolve time. The config is loaded once per scope for the slot id held
            // in ICurrentSlotIdStorage at that moment.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot343Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Registers the by-bet data providers, the progress facade, popups, the progress panel and
        /// the controllers that show progress and sticky icons.
        /// </summary>
        private void RegisterProgress(ContainerBuilder builder)
        {
            builder.RegisterType<SpinResponseProgressByBetDataProvider<SpinResponse>>()
                .As<IProgressByBetDataProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<SpinResponseStickyIconsByBetDataProvider<SpinResponse>>()
                .As<IStickyIconsByBetDataProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot343ProgressFacade>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343HivePopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343ProgressPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261SpinProgressPanelController<Slot343SpinProgressUiControl>>().As<ISlot261SpinProgressPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343ProgressModelSizeProvider>()
                .As<IProgressModelSizeProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot343SpinProgressController>().As<ISlot261SpinProgressController>().InstancePerLifetimeScope();
            // InstancePerDependency: every resolve builds a new provider, so each consumer can be
            // given its own constructor arguments.
            builder.RegisterType<Slot261ProgressDataProvider>().InstancePerDependency();
            builder.RegisterType<Slot261GlobalProgressController>().InstancePerLifetimeScope();
            // The progress controller gets the scoped global controller and a fresh data provider
            // made with the int argument 1, passed at resolve time through TypedParameter.
            builder.Register(c =>
                    new Slot343ProgressController(
                        c.Resolve<Slot261GlobalProgressController>(),
                        c.Resolve<Slot261ProgressDataProvider>(TypedParameter.From(1))))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot343ProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot343SpinProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261FreeSpinsProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReelEngineOverlappingIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309SpinReelProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ByBetProgressStateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309TallStickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ProgressIconsProvider>().InstancePerLifetimeScope();
            
            // ExternallyOwned without a lifetime setting means Autofac builds a new instance on
            // each resolve and leaves disposal to whoever took it.
            builder.RegisterType<Slot343JackpotPanelController>().ExternallyOwned();
        }

        /// <summary>
        /// The ImmediatelyStop worker is registered under a key and attached to the
        /// ImmediatelyStop-to-Stop transition, so the worker runs when that transition is taken.
        /// </summary>
        private void RegisterImmediatelyStop(ContainerBuilder builder)
        {
            builder.RegisterType<Slot309ImmediatelyStopProvider>()
                .As<IImmediatelyStopProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot307ImmediatelyStopWorker>()
                .Named<IWorker>("ImmediatelyStop")
                .InstancePerLifetimeScope();
            
            // WorkerTransitionController pairs a keyed worker with a TransitionIndex built from a
            // transition type and its from and to state names, here "ImmediatelyStop" to "Stop".
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ImmediatelyStop"))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<ImmediatelyStopToStop<SpinResponse>>("ImmediatelyStop", "Stop")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Attaches the counter-update worker to the "MakeRequest" state and registers the free
        /// spins counter controller and its object provider.
        /// </summary>
        private void RegisterFreeSpinsCounter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot309UpdateCounterWorker>()
                .Named<IWorker>("UpdateCounter")
                .InstancePerLifetimeScope();
            
            // Autofac matches the string and IWorker parameters by type, so their order here makes
            // no difference; the DeleteWilds controller below lists them the other way round.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("UpdateCounter"))
                .WithParameter(TypedParameter.From("MakeRequest"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot286FreeSpinsCounterController>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot343FreeSpinsCounterObjectProvider>()
                .As<IFreeSpinsCounterObjectProvider>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The average bet corrector and the value provider it works with are registered as their
        /// interfaces only.
        /// </summary>
        private void RegisterAverageBetCorrector(ContainerBuilder builder)
        {
            builder.RegisterType<Slot292AverageBetCorrector>()
                .As<IAverageBetCorrector>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309AverageBetValueProvider>()
                .As<IAverageBetDataProvider>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Four transition controllers share the "SlotStop" worker for MakeRequest to Stop, one for
        /// each transition type: regular spin, scatter, free spin and bonus. The named worker is
        /// scoped, so all four get the same instance.
        /// </summary>
        private void RegisterStmControllers(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<MakeRequestToStopBonus<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            // A state controller that runs the "DeleteWilds" worker in the "DeleteWilds" state.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(TypedParameter.From("DeleteWilds"))
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("DeleteWilds"))
                .InstancePerLifetimeScope();
            
            // RegularSpin to Idle runs the worker keyed "RegularWinLine", which RegisterWorkers
            // binds to Slot343AfterSlotStopWorker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("RegularWinLine"))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers under keys the workers that the transition and state controllers look up.
        /// Renaming a key here breaks every ResolvedParameter.ForNamed that uses the old name.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The slot stop worker gets the "RegularSounds" model, the same one the regular
            // win-line providers use.
            builder.RegisterType<Slot309SlotStopWorker>()
                .Named<IWorker>("SlotStop")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309DeleteWildsWorker>()
                .Named<IWorker>("DeleteWilds")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot343AfterSlotStopWorker>()
                .Named<IWorker>("RegularWinLine")
                .InstancePerLifetimeScope();
            
            // Stop to Bonus runs the worker keyed "StopToBonus", which is registered just below.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToBonus"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBonus<SpinResponse>>("Stop", "Bonus")))
                .InstancePerLifetimeScope();
            
            // The worker is a DelayWorker built with the frame pulse and the argument 0; a lambda
            // is used to pass that literal.
            builder.Register(c => 
                    new DelayWorker(
                        c.Resolve<IFramePulse>(),
                        0))
                .Named<IWorker>("StopToBonus")
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the scatter game data provider, its requestor and the controller, plus a
        /// GameInfo for the current slot.
        /// </summary>
        private void RegisterScatter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot261ScatterGameDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277ScatterGameRequestor>().InstancePerLifetimeScope();
            // GameInfo is created with the slot id that ICurrentSlotIdStorage holds when it is
            // first resolved in the scope.
            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            builder.RegisterType<Slot261ScatterGameController>()
                .WithParameter(TypedParameter.From(MachineId))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Builds the walking-wild pipeline: three data sources merged by a decorator, a controller
        /// wrapped so it also blocks the footer, and a movement controller.
        /// </summary>
        private void RegisterWalkingIcons(ContainerBuilder builder)
        {
            builder.RegisterModule<WalkingIconsModule<SpinResponse>>();
            // First() throws if IGraphicsSlotParams has no wild icons, so the random provider
            // needs at least one; it gets the first wild's index, the reel count and 0.
            builder.Register(c =>
                    new Slot261RandomWalkingIconsDataProvider(
                        c.Resolve<IGraphicsSlotParams>().WildIcons.First().IconIndex,
                        c.Resolve<IGraphicsSlotParams>().ReelCount,
                        0))
                .InstancePerLifetimeScope();
            
            // Unlike the random provider, this one gets the indices of all wild icons, taken from
            // the spin response provider.
            builder.Register(c =>
                    new Slot309SpinResponseWalkingIconsDataProvider(
                        c.Resolve<IResponseProvider<SpinResponse>>(),
                        c.Resolve<IGraphicsSlotParams>().WildIcons.ToConvertedList(i => i.IconIndex)))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309WalkingIconsCountValidator>().As<ISlot261WalkingIconsCountValidator>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot261WalkingIconsController>().InstancePerLifetimeScope();
            // IWalkingIconsController resolves to this decorator wrapping the scoped
            // Slot261WalkingIconsController, so consumers of the interface go through the footer
            // blocking.
            builder.Register(c => 
                    new Slot261BlockFooterDecorator(
                        c.Resolve<Slot261WalkingIconsController>(), 
                        c.Resolve<ISpinStopFooter>()
                    ))
                .As<IWalkingIconsController>()
                .InstancePerLifetimeScope();
            
            // A later lambda registration for IWalkingIconsDataProvider follows, so a single
            // resolve returns that one; this one is only reached by a collection resolve.
            builder.RegisterType<Slot309WalkingIconDataProviderDecorator>()
                .As<IWalkingIconsDataProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309ManualWalkingIconsDataProvider>().InstancePerLifetimeScope();
            
            // The decorator gets the random, spin-response and manual providers plus the condition
            // provider, all resolved explicitly so each argument is a fixed concrete type.
            builder.Register(c =>
                    new Slot309WalkingIconDataProviderDecorator(
                        c.Resolve<Slot261RandomWalkingIconsDataProvider>(),
                        c.Resolve<Slot309SpinResponseWalkingIconsDataProvider>(),
                        c.Resolve<Slot309ManualWalkingIconsDataProvider>(),
                        c.Resolve<IConditionProvider>()))
                .As<IWalkingIconsDataProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309RestoreWalkingIconsController>()
                .InstancePerLifetimeScope();
            
            // "wild_holder" and 0 are bound to the constructor's string and int parameters by
            // type.
            builder.RegisterType<Slot261ReelsAreaMovementController>()
                .WithParameter(TypedParameter.From("wild_holder"))
                .WithParameter(TypedParameter.From(0))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the spin response modifier, the provider registrar and the
        /// dynamic-to-icon-index converter.
        /// </summary>
        private void RegisterResponseModifier(ContainerBuilder builder)
        {
            builder.RegisterType<Slot309ResponseModifier>()
                .As<IResponseModifier<SpinResponse>>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309ProviderRegistrar>()
                .As<IProviderRegistrar>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot309DynamicToIconIndexConverter>().InstancePerLifetimeScope();
        }
    }
}
