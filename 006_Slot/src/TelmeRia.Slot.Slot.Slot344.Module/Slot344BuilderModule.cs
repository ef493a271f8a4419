/*
 * Registers one slot game's services in Autofac, on top of what the base state-machine builder
 * module registers. A custom config is loaded for the current slot id, and its Jackpot, Landing
 * and CashIcons sections are exposed as their own services. Animation and free-spin behaviour is
 * built from workers registered under string names. Those workers are merged into parallel
 * composites where needed, then bound to state-machine transitions through
 * WorkerTransitionController or to single states through WorkerStateMachineController. Most
 * services are one instance per lifetime scope, so every consumer in a scope shares the same
 * config, bet manager and workers.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Slot.Slot.Slot307;
using TelmeRia.Slot.Slot.Slot307.CashIcons;
using TelmeRia.Slot.Slot.Slot307.Configs;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot307.Minigame;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot344.Animation;
using TelmeRia.Slot.Slot.Slot344.Conditions;
using TelmeRia.Slot.Slot.Slot344.Configs;
using TelmeRia.Slot.Slot.Slot344.FeatureBet;
using TelmeRia.Slot.Slot.Slot344.Footer;
using TelmeRia.Slot.Slot.Slot344.Sounds;
using TelmeRia.Slot.Slot.Slot344.Workers;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot344.Module
{
    public class Slot344BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// nameof yields the identifier itself, so each constant's value equals its name. The
        /// private and protected ones serve as Autofac service names that tie a worker registration
        /// to the resolves that consume it.
        /// </summary>
        protected const string RegularAnimation = nameof(RegularAnimation);
        protected const string ScatterAnimation = nameof(ScatterAnimation);

        protected const string FreeSpinAnimation = nameof(FreeSpinAnimation);
        protected const string FreeSpinWinLinesAnimation = nameof(FreeSpinWinLinesAnimation);

        protected const string RegularSpinStopAnimation = nameof(RegularSpinStopAnimation);
        protected const string ScatterSpinStopAnimation = nameof(ScatterSpinStopAnimation);

        private const string BeginFreeSpins = nameof(BeginFreeSpins);
        private const string EndFreeSpins = nameof(EndFreeSpins);

        /// <summary>
        /// Serves both as the ImmediatelyStop worker's service name and as the source state name of
        /// the ImmediatelyStop-to-Stop transition.
        /// </summary>
        private const string ImmediatelyStop = nameof(ImmediatelyStop);

        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);

        public const string ScatterWinAnimation = nameof(ScatterWinAnimation);

        public const string ScatterIconsProvider = nameof(ScatterIconsProvider);

        /// <summary>
        /// Key for the icon win sound provider. Autofac's Named is Keyed with a string key, so the
        /// ForNamed lookup in the worker registration below finds this Keyed registration.
        /// </summary>
        private const string PlayPriorityIconWinSoundAction = nameof(PlayPriorityIconWinSoundAction);

        private const string PlayPriorityIconWinSoundWorker = nameof(PlayPriorityIconWinSoundWorker);

        private const string UpdateCounter = nameof(UpdateCounter);

        protected override void Load(ContainerBuilder builder)
        {
            // Runs before the slot-specific registrations. In Autofac the last registration of a
            // service becomes its default, so any service registered both by the base and here
            // resolves to the one made here.
            base.Load(builder);

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterType<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().InstancePerLifetimeScope();

            builder.RegisterModule<Slot344JackpotModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            // Start, end-with-win and end-without-win popups close on their animation. Only the
            // retrigger popup closes instantly.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.OnAnimation));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.OnAnimation));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.OnAnimation));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.InstantClose));
            
            RegisterLanding(builder);

            // Animations
            builder.RegisterType<Slot344RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot344WinMultiplierAnimationController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FreeSpinsActivityEngineDetector>()
                .As<IActivityFreeSpinsDetector>()
                .InstancePerLifetimeScope();

            // Both behaviours are registered as IStateMachineBehavior. A consumer resolving the
            // collection gets both, while a single resolve gets the later one.
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Binds the worker named "Popup_TriggerFreeSpins_ShowPopup" to the state named
            // "Scatter". This is one of three state controllers in this module, the others
            // covering "EndOfFreeSpins" and "MakeRequest". If no worker with that name is
            // registered, resolving this controller throws.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"))
                .WithParameter(TypedParameter.From("Scatter"));

            // The config is loaded once per lifetime scope, using whatever slot id
            // ICurrentSlotIdStorage holds at resolve time.
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot344Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // The section is projected from the scope's single config instance, so the self,
            // IJackpotMappingConfig and IJackpotConfig services all return the same object.
            builder.Register(c => c.Resolve<Slot344Config>().Jackpot).AsSelf().As<IJackpotMappingConfig>().As<IJackpotConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot344Config>().Landing).AsSelf().As<ILandingIconsConfig>().InstancePerLifetimeScope();
            
            // Scatter
            builder.RegisterType<Slot307ScatterResponseHandler>()
                .InstancePerLifetimeScope();
            // No lifetime is set, so each resolve creates a new controller. ExternallyOwned means
            // the container never disposes it, leaving disposal to whoever resolves it.
            builder.RegisterType<Slot307SuperFreeSpinsStartPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot344IconWinSoundsProvider>().Keyed<ISlotActionProvider>(PlayPriorityIconWinSoundAction).InstancePerLifetimeScope();
            // The action worker gets its provider through the named parameter, not by type, so
            // this worker plays the icon win sounds from the provider keyed just above.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(PlayPriorityIconWinSoundWorker)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(PlayPriorityIconWinSoundAction))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot307ShowStartSlotController>()
                .As<IStartSlotPopupController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot307StartSlotPopupComponent>()
                .InstancePerLifetimeScope();

            // Built with a lambda, so every scope gets a fresh params object with FooterType set
            // to Separated.
            builder.Register(c => new SeparatedResourceSlotParams { FooterType = FooterType.Separated })
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot344ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            builder.RegisterType<FeatureBetMultiplierDataProvider>()
                .As<IMultiplierDataProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot344FeatureBetComponent>()
                .InstancePerLifetimeScope();
            // A single bet manager per scope answers requests for itself, FeatureBetFeatureManager
            // and GameFeatureManager alike.
            builder.RegisterType<Slot221BetManager>()
                .AsSelf()
                .As<FeatureBetFeatureManager>()
                .As<TelmeRia.Shared.Managers.GameFeatureManager>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<StartSlotPopupComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<ConditionalRandomSlotSoundComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot344FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RightIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            // The typed parameter fills the constructor's bool parameter with true.
            builder.RegisterType<ReelEngineComponent>()
                .As<ReelEngineComponentBase>()
                .WithParameter(TypedParameter.From(true))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<FreeSpinsBackgroundComponent>()
                .InstancePerLifetimeScope();

            // Constructed by hand so that the sound name "reels_spin_1" and the one-element array
            // { "free_spins_bg" } can be passed together with the three resolved dependencies.
            builder.Register(c => new Slot307SpinsSoundComponent(c.Resolve<ISlotSceneProvider>(), c.Resolve<IConditionProvider>(), c.Resolve<SlotStateListenerComponent>(),
                    "reels_spin_1", new[]{ "free_spins_bg" }))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot307TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            // These helpers only add registrations. Their order matters only where one
            // registration shares a name with another, and these names are all distinct.
            RegisterCashComponent(builder);
            RegisterAnimation(builder);
            RegisterFreeSpinsCountController(builder);
            
            // As with the super free spins popup controller, each resolve gives a new instance
            // that the container does not dispose.
            builder.RegisterType<Slot221FeatureBetPopupController<Slot221FeatureBetPopup>>().ExternallyOwned();
        }

        private void RegisterCashComponent(ContainerBuilder builder)
        {
            // Exposes the CashIcons section of the scope's config under the interface that the
            // component below reads.
            builder.Register(c => c.Resolve<Slot344Config>().CashIcons).As<ISlot307CashIconsConfig>().InstancePerLifetimeScope();
            // Built by hand so that the component receives the CashIcons value taken from the
            // config, together with the ICashIconsController implemented by
            // Slot307IconsValueProvider.
            builder.Register(c => new CashIconsComponent(c.Resolve<ICashIconsController>(), c.Resolve<ISlot307CashIconsConfig>().CashIcons)).InstancePerLifetimeScope();
            builder.RegisterType<Slot307IconsValueProvider>()
                .As<ICashIconsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterAnimation(ContainerBuilder builder)
        {
            // The keyed parameter supplies the sound model registered under "RegularSounds" to the
            // win-line action provider.
            builder.RegisterType<Slot344RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // This worker type is registered again below under ScatterSpinStopAnimation. Lifetime
            // is tracked per registration, so the two names give two separate instances within one
            // scope.
            builder.RegisterType<Slot344RegularSpinStopWorker>()
                .Named<IWorker>(RegularSpinStopAnimation)
                .InstancePerLifetimeScope();
            // Runs the spin-stop worker and the priority icon win sound worker in parallel. The
            // sound worker registration is per scope, so this composite and the ScatterAnimation
            // composite share one sound worker instance.
            builder.Register(c => new CompositeParallelWorker(new[] { c.ResolveNamed<IWorker>(RegularSpinStopAnimation), c.ResolveNamed<IWorker>(PlayPriorityIconWinSoundWorker) }))
                .Named<IWorker>(RegularAnimation)
                .InstancePerLifetimeScope();
            // The RegularAnimation composite drives two transitions: RegularSpin to Idle here, and
            // Stop to FreeSpin next. Both controllers receive the same composite instance within a
            // scope.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(RegularAnimation))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")));
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(RegularAnimation))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")));
            builder.RegisterType<Slot344RegularSpinStopWorker>()
                .Named<IWorker>(ScatterSpinStopAnimation)
                .InstancePerLifetimeScope();
            builder.Register(c => new CompositeParallelWorker(new[] { c.ResolveNamed<IWorker>(ScatterSpinStopAnimation), c.ResolveNamed<IWorker>(PlayPriorityIconWinSoundWorker) }))
                .Named<IWorker>(ScatterAnimation)
                .InstancePerLifetimeScope();
            // Scatter transitions use the separate scatter stop worker but the same shared sound
            // worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ScatterAnimation))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")));
        }

        private void RegisterFreeSpinsCountController(ContainerBuilder builder)
        {
            builder.RegisterType<Slot344BeginFsWorker>()
                .Named<IWorker>(BeginFreeSpins)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot344EndFsWorker>()
                .Named<IWorker>(EndFreeSpins)
                .InstancePerLifetimeScope();
            // A single BeginFreeSpins worker instance serves both entry paths into free spins:
            // Scatter to FreeSpin after a spin, and InitGame to FreeSpinRecovery when the game
            // starts already in free spins.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(BeginFreeSpins))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")));
            // The recovery path uses WorkerTransitionFixTokenWorkaroundController instead of the
            // plain WorkerTransitionController used for the Scatter path.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(BeginFreeSpins))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")));

            // Binds the EndFreeSpins worker to the "EndOfFreeSpins" state, not to a transition.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(EndFreeSpins))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"));

            // UpdateCounter
            builder.RegisterType<Slot307ImmediatelyStopProvider>().As<IImmediatelyStopProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot307UpdateCounterWorker>()
                .Named<IWorker>(UpdateCounter)
                .InstancePerLifetimeScope();
            // Attaches the counter-update worker to the "MakeRequest" state.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(UpdateCounter))
                .WithParameter(TypedParameter.From("MakeRequest"));
            builder.RegisterType<Slot307ImmediatelyStopWorker>()
                .Named<IWorker>(ImmediatelyStop)
                .InstancePerLifetimeScope();
            // The transition source is the ImmediatelyStop constant, so that state's name and the
            // worker's service name are the same string.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ImmediatelyStop))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<ImmediatelyStopToStop<SpinResponse>>(ImmediatelyStop, "Stop")));
            
            // The counter controllers are registered as themselves. Only the object provider is
            // exposed through an interface, IFreeSpinsCounterObjectProvider.
            builder.RegisterType<Slot286FreeSpinsCounterController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot286FreeSpinsCounterObjectProvider>()
                .As<IFreeSpinsCounterObjectProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot307SuperFreeSpinsCounterController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterLanding(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            // Flattens every value list of the landing icon map and removes duplicates. For
            // example, {A:[1,2], B:[2,3]} becomes [1,2,3], in order of first appearance. The
            // resulting list is passed with "anim" and the one-element array { "anticipation" }.
            builder.Register(c => new LandedIconComponent(c.Resolve<ILandingIconsConfig>()
                    .LandingIcons
                    .SelectMany(kvp => kvp.Value)
                    .Distinct()
                    .ToList(),
                "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();
                
            // Applies the same flatten-and-dedupe to build an array, passes false as the first
            // constructor argument, and exposes the component as ILandingAnimator.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(
                    false,
                    c.Resolve<ILandingIconsConfig>()
                        .LandingIcons
                        .SelectMany(kvp => kvp.Value)
                        .Distinct()
                        .ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }
    }
}
