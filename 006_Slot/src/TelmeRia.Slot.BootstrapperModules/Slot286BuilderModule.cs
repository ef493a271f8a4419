/*
 * Wires up one slot game's services in an Autofac container by extending the shared multi-engine
 * module with its own components, config sections, workers and state-machine hooks. Load runs the
 * base registrations, adds feature modules and single types, then calls private helpers per
 * feature (landing, extra spins, switcher, progressive jackpot, cash icons, nudging). Named
 * IWorker registrations are combined into CompositeSequenceWorker instances, which are attached to
 * specific state transitions or states through transition and state controllers. Everything is
 * resolved lazily, so named workers only need to exist by the time the container builds the
 * composites.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot191;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot286;
using TelmeRia.Slot.Slot.Slot286.Animations;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot286.Configs;
using TelmeRia.Slot.Slot.Slot286.Footer;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Slot.Slot.Slot286.JackpotProgression;
using TelmeRia.Slot.Slot.Slot286.Landing;
using TelmeRia.Slot.Slot.Slot286.Modules;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using TelmeRia.Slot.Slot.Slot286.Popups.Jackpot;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using System.Collections.Generic;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module that the bootstrapper loads to populate the container for this slot; every
    /// service here is per lifetime scope unless a registration says otherwise.
    /// </summary>
    public class Slot286BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations go in first; for any service registered both there and here,
            // Autofac's last-registration-wins rule makes a single resolve return the one from
            // this method.
            base.Load(builder);

            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot286ProgressiveModule>();
            builder.RegisterModule<Slot286JackpotModule>();

            // Both behaviors are added under IStateMachineBehavior; Autofac keeps every
            // registration of a service, so these add to the set rather than replace each other.
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286GameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            // ExternallyOwned with no scope: each resolve builds a new controller and the
            // container never disposes it.
            builder.RegisterType<Slot286FreeSpinsStartPopupController>().As<MultipleStatesFreeSpinsStartPopupController>().ExternallyOwned();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // The two strings are passed straight to the constructor alongside the resolved state
            // listener.
            builder.Register<AlternativeAutoSpinsSoundComponent>(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin")).InstancePerLifetimeScope();

            // No lifetime given, so Autofac's default applies and each resolve creates a new
            // instance.
            builder.RegisterType<ConditionalWelcomeSoundComponent>();

            // The params object is built through PostConstructionFactory from three resolved
            // dependencies and cached once per scope.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot286SlotParams(
                c.Resolve<IConditionProvider>(),
                c.Resolve<Slot286SwitcherConfig>(),
                c.Resolve<Slot286NudgingConfig>()
            ))).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<NewGameStateMachineComponent>()
                .As<BaseGameLogicComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot286FooterTotalWinCalculator>().InstancePerLifetimeScope();

            // One per-scope instance serves both TotalWinAnimationComponent and
            // ISlot280TotalWinAnimator, so the two service types share state.
            builder.RegisterType<Slot286TotalWinAnimationComponent>()
                .As<TotalWinAnimationComponent>()
                .As<ISlot280TotalWinAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithGameStateMachine<Shared.Slot.Footer.FooterWithFsModeConfiguration>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // WithParameter with a name binds by constructor parameter name, so "buttonName" must
            // match the constructor's parameter exactly or the string is not supplied.
            builder.RegisterType<Slot203JackpotTooltipComponent>()
                .WithParameter("buttonName", "info_button")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            // The game config is loaded once per scope for the current slot id; the section
            // registrations below read properties of this single instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot286Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // The TypedParameter fills any bool constructor parameter with true; it matches by
            // type, not name.
            builder.RegisterType<MultiEngineReelEngineComponent>().As<ReelEngineComponentBase>().WithParameter(new TypedParameter(typeof(bool), true)).InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            // The jackpot section is exposed as its own type and as two interfaces; within a scope
            // all three resolve to the same object.
            builder.Register(c => c.Resolve<Slot286Config>().Jackpot)
                .AsSelf()
                .As<IJackpotMappingConfig>()
                .As<IJackpotConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot286ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // Each helper only adds registrations; nothing is resolved during Load, so the helpers
            // can run in any order relative to the composites below.
            RegisterLanding(builder);
            RegisterExtraFreeSpins(builder);
            RegisterSwitcher(builder);
            RegisterProgressiveJackpot(builder);
            RegisterCashComponent(builder);
            RegisterNudging(builder);

            builder.RegisterType<Slot286MultiplierBadgeControl>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286MultiplierBadgeController>().InstancePerLifetimeScope();
            // Named registrations are reachable only through ResolveNamed with this exact string,
            // as the composites below do.
            builder.RegisterType<Slot286HideMultiplierBadgeWorker>().Named<IWorker>("HideBadge").InstancePerLifetimeScope();

            builder.RegisterType<Slot286CombineProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286CombineAnimationWorker>().Named<IWorker>("CombineAnimation").InstancePerLifetimeScope();
            builder.RegisterType<Slot286FreeSpinsCounterController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286FreeSpinsCounterObjectProvider>().As<IFreeSpinsCounterObjectProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286FreeSpinsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286UpdateCounterWorker>().Named<IWorker>("UpdateCounter").InstancePerLifetimeScope();

            builder.RegisterType<Slot286BeginFreeSpinsWorker>().Named<IWorker>("BeginFreeSpins").InstancePerLifetimeScope();
            builder.RegisterType<Slot286EndFreeSpinsWorker>().Named<IWorker>("EndFreeSpins").InstancePerLifetimeScope();
            // Registered under the name "ChestState"; being per scope, the same instance is shared
            // by every composite that lists it.
            builder.RegisterType<Slot286ProgressiveSwitcherWorker>().Named<IWorker>("ChestState").InstancePerLifetimeScope();
            builder.RegisterType<Slot286UpdateProgressWorker>().Named<IWorker>("UpdateProgress").InstancePerLifetimeScope();
            builder.RegisterType<Slot286StartFreeSpinsPopupWorker>().Named<IWorker>("StartFreeSpinsPopup").InstancePerLifetimeScope();

            // Worker sequence for the Scatter-to-FreeSpin transition; the array order is the order
            // handed to the sequence worker, so reordering entries changes what runs first.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.ResolveNamed<IWorker>("StartFreeSpinsPopup"),
                c.ResolveNamed<IWorker>("ChestState"),
                c.ResolveNamed<IWorker>("ResetJackpotProgression"),
                c.ResolveNamed<IWorker>("JackpotProgressionSwitcher"),
                c.ResolveNamed<IWorker>("UpdateProgress"),
                c.ResolveNamed<IWorker>("BeginFreeSpins")
            })
            ).Named<IWorker>("CompositeSrartFreespin").InstancePerLifetimeScope();

            // Attaches the start composite to the transition keyed by the ScatterToFreeSpin type
            // with the state names "Scatter" and "FreeSpin"; the name string must match the
            // composite's registered name character for character.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("CompositeSrartFreespin"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();

            // Recovery sequence: unlike the start sequence it has no start popup, reset or
            // progress update, and adds JackpotProgressionRecovery before BeginFreeSpins.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.ResolveNamed<IWorker>("ChestState"),
                c.ResolveNamed<IWorker>("JackpotProgressionSwitcher"),
                c.ResolveNamed<IWorker>("JackpotProgressionRecovery"),
                c.ResolveNamed<IWorker>("BeginFreeSpins")
            })
            ).Named<IWorker>("CompositeRecoveryFreespin").InstancePerLifetimeScope();

            // Same wiring as the start transition but with the workaround controller type, keyed
            // to the InitGame-to-FreeSpinRecovery transition.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("CompositeRecoveryFreespin"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();

            // End sequence for leaving free spins: chest and progression switching, then the end
            // popup worker, then EndFreeSpins.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.ResolveNamed<IWorker>("ChestState"),
                c.ResolveNamed<IWorker>("JackpotProgressionSwitcher"),
                c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                c.ResolveNamed<IWorker>("EndFreeSpins")
            })
            ).Named<IWorker>("CompositeEndFreespin").InstancePerLifetimeScope();
            // State controller for the "EndOfFreeSpins" state; its string and worker parameters
            // are matched by type and by resolved name, so their order in the chain does not
            // matter.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("CompositeEndFreespin"))
                .InstancePerLifetimeScope();

            // One composite shared by the three Stop transitions below; per-scope lifetime means
            // all three hold the same instance.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.ResolveNamed<IWorker>("CombineAnimation"),
                c.ResolveNamed<IWorker>("FreeSpinLineAnimation"),
                c.ResolveNamed<IWorker>("HideBadge")
            })).Named<IWorker>("CompositeJackpotProgression").InstancePerLifetimeScope();

            // Each of these three registrations adds another ITransitionController; they differ
            // only in the transition type and target state (FreeSpin, EndOfFreeSpins, Scatter).
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("CompositeJackpotProgression"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("CompositeJackpotProgression"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("CompositeJackpotProgression"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();

            // Runs the UpdateCounter worker for the "FreeSpin" state.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("UpdateCounter"))
                .WithParameter(new TypedParameter(typeof(string), "FreeSpin"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Nudging setup: config section, icon operations and a NullSlotActionsHelper bound to
        /// ISlotActionsHelper.
        /// </summary>
        private void RegisterNudging(ContainerBuilder builder)
        {
            // A lambda registration is exposed under the lambda's return type, so this makes the
            // Nudging section resolvable by its own type.
            builder.Register(c => c.Resolve<Slot286Config>().Nudging).InstancePerLifetimeScope();

            builder.RegisterType<Slot286IconOperationsComponent>().As<IIconOperationsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NullSlotActionsHelper>().As<ISlotActionsHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286OrdinaryNudgingComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Cash icon setup; the config section is registered explicitly as Slot286CashIconsConfig,
        /// which the landing animators resolve.
        /// </summary>
        private void RegisterCashComponent(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot286Config>().CashIcons)
                .As<Slot286CashIconsConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot286CashIconsComponent>()
                .InstancePerLifetimeScope();

            // Slot286IconsValueProvider is the component resolved when ICashIconsController is
            // requested.
            builder.RegisterType<Slot286IconsValueProvider>().As<ICashIconsController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot286CoinsSubstitutionController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Slot switcher setup; the switcher is resolvable both as itself and as ISlotSwitcher,
        /// giving one shared instance per scope.
        /// </summary>
        private void RegisterSwitcher(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot286Config>().Switcher).InstancePerLifetimeScope();

            builder.RegisterType<Slot286SlotSwitcher>().AsSelf().As<ISlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286SlotSwitcherController>().As<ISlotSwitcherController>().InstancePerLifetimeScope();
            // No lifetime given, so each resolve creates a new icon switcher.
            builder.RegisterType<Slot286IconSwitcher>();
            builder.RegisterType<MultiEngineAnticipatorActivatorComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Landing setup: landed-icon handling, several ILandingAnimator variants, and the stop
        /// workers tied to the MakeRequest-to-Stop transitions.
        /// </summary>
        private void RegisterLanding(ContainerBuilder builder)
        {
            builder.RegisterType<Slot286ResponseHolderModifier>().InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot286Config>().Landing).InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // The id list, the "anim" string and the "anticipation" array are passed as literals
            // to the constructor.
            builder.Register(c => new LandedIconComponent(new List<int>
            {
                13,
                15,
                16,
                17,
                18,
                42,
                43,
                44
            }, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();

            // The five ILandingAnimator registrations all remain in the container; a consumer of
            // the collection gets all five, while a single resolve returns the last one.
            builder.Register<ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>>(c =>
                new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(false, 1, new[] { 4, 4, 4, 4, 4 }, new[] { 15, 16, 17, 42, 43, 44 }))
            .As<ILandingAnimator>().InstancePerLifetimeScope();

            // This and the next registration differ only in the first array and the five-element
            // array; the boolean, the 1 and the id array are the same.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] { 1 }, false, 1, new[] { 4, 4, 4, 4, 4 }, new[] { 15, 16, 17, 42, 43, 44 }))
            .As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] { 2, 4 }, false, 1, new[] { 6, 6, 6, 6, 6 }, new[] { 15, 16, 17, 42, 43, 44 }))
            .As<ILandingAnimator>().InstancePerLifetimeScope();

            // Both Slot286 landing animators take the same resolved switcher and four config
            // sections and differ only in the first array and the five-element array.
            builder.Register(c => new Slot286LandingAnimationComponent(c.Resolve<ISlotSwitcher>(), c.Resolve<Slot286LandingConfig>(),
                c.Resolve<Slot286ExtraConfig>(), c.Resolve<Slot286CashIconsConfig>(), c.Resolve<Slot286JackpotProgressionConfig>(),
                new[] { 4, 6, 7 }, false, 1, new[] { 6, 6, 6, 6, 6 }, new[] { 13, 18 }))
            .As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.Register(c => new Slot286LandingAnimationComponent(c.Resolve<ISlotSwitcher>(), c.Resolve<Slot286LandingConfig>(),
                c.Resolve<Slot286ExtraConfig>(), c.Resolve<Slot286CashIconsConfig>(), c.Resolve<Slot286JackpotProgressionConfig>(),
                new[] { 1, 3, 5 }, false, 1, new[] { 4, 4, 4, 4, 4 }, new[] { 13, 18 }))
            .As<ILandingAnimator>().InstancePerLifetimeScope();

            // The sound model is taken from the keyed registration "RegularSounds"; ForKeyed fails
            // at resolve time if no registration has that key.
            builder.RegisterType<Slot286RegularStopWorker>().Named<IWorker>("RegularStopAnimation")
                .WithParameter(Autofac.Core.ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // The three MakeRequest-to-Stop controllers share the state names and are told apart
            // only by transition type (regular spin, scatter, free spin), each running its own
            // stop worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("RegularStopAnimation"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Scatter stops use the "FreeSpinsSounds" sound model rather than the regular one.
            builder.RegisterType<Slot286ScatterStopWorker>().Named<IWorker>("ScatterStopAnimation")
                .WithParameter(Autofac.Core.ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();


            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("ScatterStopAnimation"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Exposes the ReelConfig section by its own type for components that depend on it.
            builder.Register(c => c.Resolve<Slot286Config>().ReelConfig).InstancePerLifetimeScope();
            // Named "FreeSpinLineAnimation", the name the CompositeJackpotProgression sequence
            // resolves.
            builder.RegisterType<Slot286FreeSpinLineWorker>().Named<IWorker>("FreeSpinLineAnimation")
                .WithParameter(Autofac.Core.ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot286FreeSpinStopWorker>().Named<IWorker>("FreeSpinStopAnimation")
                .WithParameter(Autofac.Core.ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("FreeSpinStopAnimation"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Extra free spins setup: the Extra config section and its controller.
        /// </summary>
        private void RegisterExtraFreeSpins(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot286Config>().Extra).AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<Slot286ExtraController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Progressive jackpot setup; the three named workers here are resolved by the free-spin
        /// composites in Load.
        /// </summary>
        private void RegisterProgressiveJackpot(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot286Config>().JackpotProgression).InstancePerLifetimeScope();

            builder.RegisterType<Slot286FlyJackpotController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286JackpotHoldersProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286JackpotIconFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286JackpotProgressionController>().InstancePerLifetimeScope();
            // "JackpotProgressionSwitcher" appears in the start, recovery and end sequences;
            // per-scope lifetime makes them share one instance.
            builder.RegisterType<Slot286JackpotProgressionSwitcherWorker>().Named<IWorker>("JackpotProgressionSwitcher").InstancePerLifetimeScope();
            builder.RegisterType<Slot286ProgressionRecoveryWorker>().Named<IWorker>("JackpotProgressionRecovery").InstancePerLifetimeScope();
            // Listed only in the start sequence, so a recovered session skips this reset.
            builder.RegisterType<Slot286ResetProgressionWorker>().Named<IWorker>("ResetJackpotProgression").InstancePerLifetimeScope();

            // ExternallyOwned and unscoped: each resolve gives a new popup controller that the
            // container does not dispose.
            builder.RegisterType<Slot286JackpotPopupController<Slot286JackpotPopup>>().ExternallyOwned();
            builder.RegisterType<Slot286JackpotPopupManager>().InstancePerLifetimeScope();
        }
    }
}
