/*
 * Wires the Slot414 game into the Autofac container, building on the multi-engine base module.
 * Load runs the base registrations first and pulls in shared and Slot367 modules. It then adds a
 * few direct overrides and calls a fixed series of private helpers, each covering one area:
 * configuration, server providers, reel engine, landing animations, decorators, anticipation, icon
 * ordering, footer, action providers, workers, state-machine transitions, sounds and feature
 * controllers. The helpers are linked through named and keyed services: workers look up action
 * providers by name or SpinType key, and transition controllers look up workers by name. Most
 * config objects are projections of one Slot367MainConfig loaded per lifetime scope, and no
 * registration lambda runs until the container resolves that service.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot143;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot321.ReelEngine;
using TelmeRia.Slot.Slot.Slot354.Animations.Workers;
using TelmeRia.Slot.Slot.Slot354.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Listener;
using TelmeRia.Slot.Slot.Slot354.StartSlot;
using TelmeRia.Slot.Slot.Slot355.Animations.Workers;
using TelmeRia.Slot.Slot.Slot367.ActionProviders;
using TelmeRia.Slot.Slot.Slot367.Api.ApiService;
using TelmeRia.Slot.Slot.Slot367.Components;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features;
using TelmeRia.Slot.Slot.Slot367.Footer;
using TelmeRia.Slot.Slot.Slot367.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Landing;
using TelmeRia.Slot.Slot.Slot367.Module;
using TelmeRia.Slot.Slot.Slot367.Providers;
using TelmeRia.Slot.Slot.Slot367.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Providers.Respins;
using TelmeRia.Slot.Slot.Slot367.Providers.Spin;
using TelmeRia.Slot.Slot.Slot367.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot367.Workers;
using TelmeRia.Slot.Slot.Slot414.ActionProviders;
using TelmeRia.Slot.Slot.Slot414.Conditions;
using TelmeRia.Slot.Slot.Slot414.Configs;
using TelmeRia.Slot.Slot.Slot414.Features;
using TelmeRia.Slot.Slot.Slot414.Features.Anticipation;
using TelmeRia.Slot.Slot.Slot414.Features.Trails;
using TelmeRia.Slot.Slot.Slot414.FreeSpins.Workers;
using TelmeRia.Slot.Slot.Slot414.Icons;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot414.Module
{
  /// <summary>
  /// Autofac module. The container calls Load while it is being built, so every method here only
  /// records registrations and never creates the registered objects itself.
  /// </summary>
  public class Slot414MaasBuilderModule : MultiEngineComponentsBuilderModule
  {
    /// <summary>
    /// Within this method, registrations made directly on the builder follow Autofac's last-wins
    /// rule. When several registrations expose the same service, resolving one instance yields the
    /// latest, while resolving IEnumerable yields all of them in registration order.
    /// </summary>
    protected override void Load(ContainerBuilder builder)
    {
      // Must run first so that every direct registration below comes after the base module's
      // registrations. For any service that both register, the registration here then becomes the
      // default.
      base.Load(builder);

      //Install common components and plugins
      builder.RegisterModule<StartSlotPopupModule>();
      // Shared popup modules, registered before the slot-specific controllers that are exposed as
      // their PaytablePopupController and ShowStartSlotPopupController services.
      builder.RegisterModule<PaytableModule>();

      //Install common components and plugins
      builder.RegisterModule<Slot367StateMachineModule>();
      // Free-spins handling comes from the Slot414 module, while state machine, fake reels,
      // respins and jackpot come from Slot367 modules. Slot414 reuses most of the Slot367 game
      // logic.
      builder.RegisterModule<Slot414FreeSpinsModule>();
      builder.RegisterModule<Slot367FakeReelsModule>();
      // The respins module and the jackpot module below receive the same string, so both are
      // configured with one identical name.
      builder.RegisterModule(new Slot367ReSpinsModule("Slot367MegaJackpot"));
      builder.RegisterModule(new Slot367JackpotModule("Slot367MegaJackpot"));

      // ExternallyOwned tells Autofac not to dispose this controller when its lifetime scope ends.
      // Disposal is left to whoever uses it. Without a lifetime setting, a new instance is created
      // on each resolution.
      builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
        .As<PaytablePopupController>()
        .ExternallyOwned();
      // Also externally owned and created per resolution, replacing the shared start-popup
      // controller with the Slot354 one.
      builder.RegisterType<Slot354ShowStartSlotPopupController>()
        .As<ShowStartSlotPopupController>()
        .ExternallyOwned();
      // First of two IStartSlotPopupValidator registrations in this method. Because a later one
      // overrides it, it is only reached through a collection resolution.
      builder.RegisterType<Slot277StartSlotPopupValidator>()
        .As<IStartSlotPopupValidator>()
        .InstancePerLifetimeScope();
      builder.RegisterModule<MaasCommonSlotBuilderModule>();
      builder.RegisterModule<TelmeRia.Slot.Slot.Slot367.Module.Slot367MaasModule>();
      // Built by lambda so that the fixed button name can be passed next to the resolved
      // touch-area provider. With no As clause, it is exposed only under its concrete type.
      builder.Register(c => new InfoTooltipComponent(c.Resolve<ITouchAreaProvider>(), "tooltip_btn"))
        .InstancePerLifetimeScope();
      // Supplies the Slot414-specific condition registrations through the IConditionRegistrar
      // service.
      builder.RegisterType<Slot414ConditionRegistrar>()
        .As<IConditionRegistrar>()
        .InstancePerLifetimeScope();
      builder.RegisterType<RunnerComponentsLauncherComponent>()
        .InstancePerLifetimeScope();

      builder.RegisterType<UpdateComponent>()
        .InstancePerLifetimeScope();
      // Exposed under the base SlotCenteringComponent type, so any consumer asking for the base
      // type receives the layout variant.
      builder.RegisterType<SlotCenteringComponentLayout>()
        .As<SlotCenteringComponent>()
        .InstancePerLifetimeScope();

      // Replaces the default icon model component with the multi-engine variant that the name
      // marks as keeping icons without recreation.
      builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
        .As<DefaultIconModelComponent>()
        .InstancePerLifetimeScope();
      // The background node name and the three background names are passed in this order to the
      // constructor, together with the resolved event aggregator.
      builder.Register(c => new Slot367CustomBackgroundComponent(c.Resolve<IEventAggregator>(), "background", "bg0", "bg1", "bg2"))
        .InstancePerLifetimeScope();
      builder.RegisterType<LevelExperienceComponent>()
        .InstancePerLifetimeScope();
      // Slot367 override of the total-win animation, resolved whenever
      // TotalWinAnimationComponentNew is requested.
      builder.RegisterType<Slot367TotalWinAnimationComponentNew>()
        .As<TotalWinAnimationComponentNew>()
        .InstancePerLifetimeScope();
      // Slot354 listener substituted for the generic spin game-logic listener.
      builder.RegisterType<Slot354SpinGameLogicComponentListener>()
        .As<SpinGameLogicComponentListener>()
        .InstancePerLifetimeScope();
      // Registered only under its concrete type, so it is reached by asking for
      // Slot273IconsSwitcher directly.
      builder.RegisterType<Slot273IconsSwitcher>()
        .InstancePerLifetimeScope();
      // Second IStartSlotPopupValidator registration. A single resolution of the interface returns
      // this Slot278 validator, while IEnumerable<IStartSlotPopupValidator> returns both, with the
      // Slot277 one first.
      builder.RegisterType<Slot278StartSlotPopupValidator>()
        .As<IStartSlotPopupValidator>()
        .InstancePerLifetimeScope();

      // Slot414 icon replacement and enumeration, each kept to one instance per lifetime scope.
      builder.RegisterType<Slot414IconsReplacer>()
        .As<ISlot414IconsReplacer>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot414IconEnumeratorComponent>()
        .As<IconEnumeratorComponent>()
        .InstancePerLifetimeScope();

      // The helpers only add registrations, so their order matters only where two of them register
      // the same service. Lambdas that resolve services from another helper run later, at
      // resolution time.
      RegisterConfiguration(builder);
      RegisterProviders(builder);
      RegisterReelEngine(builder);
      RegisterLandingAnimators(builder);
      RegisterDecorators(builder);
      RegisterAnticipation(builder);
      RegisterIconOrdering(builder);
      RegisterFooter(builder);
      RegisterActionProviders(builder);
      RegisterWorkers(builder);
      RegisterTransitions(builder);
      RegisterSounds(builder);
      RegisterFeatures(builder);
    }

    /// <summary>
    /// Action providers decide what happens when reels start and stop. The workers below find them
    /// by the names and SpinType keys set here, each paired with the regular or free-spins sound
    /// model.
    /// </summary>
    private void RegisterActionProviders(ContainerBuilder builder)
    {
      //Start actions
      builder.Register(c => new Slot367PrecogController(c.Resolve<ISlotSceneProvider>(), c.Resolve<IResponseProvider<SpinResponse>>(), c.Resolve<IConditionProvider>(),
          c.Resolve<GameFeatureManager>(), c.Resolve<Slot367PrecogConfig>().Probability, c.Resolve<Slot367PrecogConfig>().WinMultiplier))
        .InstancePerLifetimeScope();
      // The name "StartRegularSpin" is what the SlotStart worker uses to find this provider, here
      // bound to the regular-spin sound model.
      builder.RegisterType<Slot367StartRegularSpinActionProvider>()
        .Named<ISlotActionProvider>("StartRegularSpin")
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

      //Stop Actions
      builder.RegisterType<Slot414RegularStopActionProvider>()
        .Named<ISlotActionProvider>("RegularStopActionProvider")
        .Keyed<ISlotActionProvider>(SpinType.Regular)
        .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));
      // Same stop provider type, registered twice: keyed SpinType.Regular with regular sounds and
      // keyed SpinType.FreeSpins with free-spins sounds. Both registrations also use the name
      // "RegularStopActionProvider", so resolving by that name returns this later, free-spins one.
      // With no lifetime setting, each resolution creates a new provider.
      builder.RegisterType<Slot414RegularStopActionProvider>()
        .Named<ISlotActionProvider>("RegularStopActionProvider")
        .Keyed<ISlotActionProvider>(SpinType.FreeSpins)
        .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"));
      // Default ISlotActionProvider<WinLineActionType> with regular sounds. Its service type
      // differs from the ISlotActionProvider registrations above, so those names and keys do not
      // collide with it.
      builder.RegisterType<Slot414RegularSpinNoWinLineActionProvider>()
        .As<ISlotActionProvider<WinLineActionType>>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));
      // Free-spins counterpart of the no-win-line provider, keyed SpinType.FreeSpins and created
      // per resolution. It shares its name with the stop providers but under a different service
      // type.
      builder.RegisterType<Slot414RegularSpinNoWinLineActionProvider>()
        .Named<ISlotActionProvider<WinLineActionType>>("RegularStopActionProvider")
        .Keyed<ISlotActionProvider<WinLineActionType>>(SpinType.FreeSpins)
        .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"));

      // The same start provider type again, named "StartFreeSpin" and using the free-spins sound
      // model, so the two start variants differ only in sounds.
      builder.RegisterType<Slot367StartRegularSpinActionProvider>()
        .Named<ISlotActionProvider>("StartFreeSpin")
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"));
    }

  

    /// <summary>
    /// Workers are the steps the state machine runs on transitions. Leaf workers are registered
    /// first, then composites, which only resolve their parts by name when they are themselves
    /// resolved.
    /// </summary>
    private void RegisterWorkers(ContainerBuilder builder)
    {
      //specific for slots
      builder.RegisterType<SlotActionWorker>()
        .Named<IWorker>("SlotStart")
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartRegularSpin"));

      // Autofac treats Named as a Keyed registration with a string key, so the
      // ForKeyed("StartRegularSpin") lookup above finds the provider registered with Named. This
      // stop worker takes the stop provider keyed SpinType.Regular, the one using regular sounds.
      builder.RegisterType<Slot354SlotStopWorker>()
        .Named<IWorker>("SlotStop")
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.Regular));

      //win line animations
      builder.RegisterType<Slot355WinLinesWorker>()
        .Named<IWorker>("WinLinesAnimationWorker")
        .InstancePerLifetimeScope();

      // A second registration of the same worker under its concrete type. Each registration has
      // its own per-scope instance, so this is a different object from the named
      // "WinLinesAnimationWorker".
      builder.RegisterType<Slot355WinLinesWorker>()
        .InstancePerLifetimeScope();

      //Progression
      builder.RegisterType<Slot367ProgressionRestoreWorker>()
        .Named<IWorker>("ProgressionRestoreWorker")
        .InstancePerLifetimeScope();

      // Named worker that both free-spins composites below include, between their first step and
      // the indicator step.
      builder.RegisterType<Slot414FreeSpinsSwitcherWorker>()
        .Named<IWorker>("FreeSpinsSlotSwitcherWorker")
        .InstancePerLifetimeScope();

      // This "ProgressionWorker" is reused by the parallel composite and by the end-of-free-spins
      // sequence. Both are resolved in the same scope, so they share one instance.
      builder.RegisterType<Slot414FreeSpinsProgressionWorker>()
        .Named<IWorker>("ProgressionWorker")
        .InstancePerLifetimeScope();

      builder.RegisterType<Slot414SwitcherConfig>()
        .InstancePerLifetimeScope();

      // Combines progression and win-line animation into one worker. The transitions use it for
      // RegularSpin to Idle, Stop to Scatter and Stop to FreeSpin.
      builder.Register(c => new CompositeParallelWorker(new IWorker[]
        {c.ResolveNamed<IWorker>("ProgressionWorker"), c.ResolveNamed<IWorker>("WinLinesAnimationWorker")}))
        .Named<IWorker>("ProgressionWinlineWorker")
        .InstancePerLifetimeScope();

      // Last step of the end-of-free-spins sequence.
      builder.RegisterType<Slot414FreeSpinsEndWorker>()
        .Named<IWorker>("FreeSpinsEndWorker")
        .InstancePerLifetimeScope();

      // Order in the array is the sequence order: show the trigger popup, switch to the free-spins
      // slot, then show the indicator. Every name must be resolvable when this composite is
      // resolved, or Autofac throws a DependencyResolutionException.
      builder.Register(c => new CompositeSequenceWorker(new IWorker[]
      {
        c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"), c.ResolveNamed<IWorker>("FreeSpinsSlotSwitcherWorker"), c.ResolveNamed<IWorker>("Indicator_Show")
      }))
        .Named<IWorker>("BeginFreeSpinsCompositeWorker")
        .InstancePerLifetimeScope();

      // Recovery variant of the begin sequence: the progression restore worker replaces the
      // trigger popup, so a resumed free-spins session restores progress before switching slots
      // and showing the indicator.
      builder.Register(c => new CompositeSequenceWorker(new IWorker[]
      {
        c.ResolveNamed<IWorker>("ProgressionRestoreWorker"), c.ResolveNamed<IWorker>("FreeSpinsSlotSwitcherWorker"), c.ResolveNamed<IWorker>("Indicator_Show")
      }))
        .Named<IWorker>("FreeSpinRecoveryWorker")
        .InstancePerLifetimeScope();

      // Ends free spins by running progression, then the end popup, then the end worker. Two
      // transitions use it: Stop to EndOfFreeSpins and EndOfRespins to EndOfFreeSpins.
      builder.Register(c => new CompositeSequenceWorker(new IWorker[]
      {
        c.ResolveNamed<IWorker>("ProgressionWorker"), c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"), c.ResolveNamed<IWorker>("FreeSpinsEndWorker")
      }))
        .Named<IWorker>("EndFreeSpinsCompositeWorker")
        .InstancePerLifetimeScope();
    }

    /// <summary>
    /// Each WorkerTransitionController pairs a named worker with a TransitionIndex, which is built
    /// from a transition class and a from-state and to-state name. All of them are registered as
    /// ITransitionController; Autofac keeps every one, and a consumer of
    /// IEnumerable&lt;ITransitionController&gt; gets them in this order.
    /// </summary>
    private void RegisterTransitions(ContainerBuilder builder)
    {
      // Idle to MakeRequest runs the SlotStart worker, which starts the reels through the
      // "StartRegularSpin" provider.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStart"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")));

      // MakeRequest to Stop appears four times, for the regular-spin, scatter, begin-respins and
      // free-spin transition classes. All four run SlotStop, so the stop behaviour is the same
      // whichever class matches.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")));

      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")));

      // After a regular spin returns to Idle, progression and win lines run together through the
      // composite worker.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionWinlineWorker"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")));

      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionWinlineWorker"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")));

      // On a fresh game start that goes straight to Idle, saved progression is restored before
      // play.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionRestoreWorker"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")));

      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")));

      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionWinlineWorker"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")));

      // Both ways into EndOfFreeSpins, from Stop and from EndOfRespins, run the same end
      // composite, so the end popup and end worker run once per entry.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndFreeSpinsCompositeWorker"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")));

      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndFreeSpinsCompositeWorker"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("EndOfRespins", "EndOfFreeSpins")));

      // Not a transition but a state controller: the string "Scatter" is supplied as the typed
      // string constructor argument, binding the begin-free-spins sequence to that state.
      builder.RegisterType<WorkerStateMachineController>()
        .As<IStateMachineStateController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("BeginFreeSpinsCompositeWorker"))
        .WithParameter(TypedParameter.From("Scatter"));

      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")));

      // Scatter to FreeSpin only shows the indicator, since the Scatter state's begin sequence
      // already showed the popup and switched slots.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("Indicator_Show"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")));

      // Starting the game in Scatter only shows the indicator.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("Indicator_Show"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToScatter<SpinResponse>>("InitGame", "Scatter")));

      // Starting the game in free-spin recovery runs the recovery sequence: restore progression,
      // switch slots, show the indicator.
      builder.RegisterType<WorkerTransitionController>()
        .As<ITransitionController>()
        .InstancePerLifetimeScope()
        .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinRecoveryWorker"))
        .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")));
    }

    /// <summary>
    /// Footer overrides: the Slot354 event sender and the Slot367 footer replace the base types for
    /// single resolution.
    /// </summary>
    private void RegisterFooter(ContainerBuilder builder)
    {
      builder.RegisterType<Slot354FooterEventSenderComponent>()
        .As<FooterEventSenderComponent>()
        .InstancePerLifetimeScope();

      builder.RegisterType<Slot367FooterComponent>()
        .As<FooterComponent>()
        .InstancePerLifetimeScope();
    }

    private void RegisterIconOrdering(ContainerBuilder builder)
    {
      // The draw-order component receives the priority icon ids from Slot367IconsConfig when it is
      // first resolved in a scope.
      builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot367IconsConfig>().PriorityIconIds))
        .InstancePerLifetimeScope();
    }

    /// <summary>
    /// Anticipation uses the continuous calculator, and both the controller and the reel
    /// anticipator factory get the free-spins icon list.
    /// </summary>
    private void RegisterAnticipation(ContainerBuilder builder)
    {
      builder.RegisterType<AnticipationComponent>()
        .InstancePerLifetimeScope();

      builder.RegisterType<AnticipationProvider>()
        .As<IAnticipationProvider>()
        .InstancePerLifetimeScope();

      builder.RegisterType<ContinuousCalculator>()
             .As<IAnticipatorCalculator>()
             .InstancePerLifetimeScope();

      // The predicate matches any constructor parameter typed IList<int>, so every such parameter
      // of the controller receives FreeSpinsIcons. Other parameters are resolved normally.
      builder.RegisterType<AnticipationController>()
        .As<IAnticipationController>()
        .InstancePerLifetimeScope()
        .WithParameter(new ResolvedParameter(
          (info, c) => info.ParameterType == typeof(IList<int>),
          (info, c) => c.Resolve<Slot367IconsConfig>().FreeSpinsIcons));

      // Same IList<int> rule for the Slot414 anticipator factory, keeping it on the same
      // free-spins icon list as the controller.
      builder.RegisterType<Slot414AnticipatorFactory>()
        .As<IReelAnticipatorFactory>()
        .InstancePerLifetimeScope()
        .WithParameter(new ResolvedParameter(
          (info, c) => info.ParameterType == typeof(IList<int>),
          (info, c) => c.Resolve<Slot367IconsConfig>().FreeSpinsIcons));
    }

    private void RegisterSounds(ContainerBuilder builder)
    {
      // The slot state listener and the three sound names are passed in this order to the
      // constructor.
      builder.Register<AutoSpinsFreeSpinsSoundComponent>(c =>
          new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "reels_spin_2", "reels_spin_1",
            "reels_spin_3"))
        .InstancePerLifetimeScope();
    }

    private void RegisterDecorators(ContainerBuilder builder)
    {
      // A null condition makes Autofac apply the multi-engine decorator to every
      // ISpinRequestor<SpinResponse> it resolves, wrapping whichever implementation is registered.
      builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>(null);
    }

    private void RegisterLandingAnimators(ContainerBuilder builder)
    {
      // Union drops duplicates and keeps first-seen order. For example, free-spins icons {10, 11}
      // and wild icons {11, 12} give {10, 11, 12}. The result is copied into a new list before
      // being passed on.
      builder.Register(c => new LandedIconComponent(
          new List<int>(c.Resolve<Slot367IconsConfig>().FreeSpinsIcons.Union(
            c.Resolve<Slot367IconsConfig>().WildIcons)).ToList(),
          "anim", new[] {"anticipation", "transition"}))
        .InstancePerLifetimeScope();

      //Slot367*
      builder.Register(c => new Slot367LandingAnimationComponent(new List<int>()
          {0}, true, 3, new int[] {0, 4, 5, 4, 0},
        c.Resolve<Slot367IconsConfig>().FreeSpinsIcons.ToArray()))
        .As<ILandingAnimator>()
        .InstancePerLifetimeScope();

      // The Slot367 animator above, built on free-spins icons, and this parametric animator, built
      // on wild icons, are both registered as ILandingAnimator. Autofac keeps both, and a single
      // resolution returns this later one.
      builder.Register(c =>
          new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new List<int>() {0},
            true, 1, new int[] {3, 4, 5, 4, 3}, c.Resolve<Slot367IconsConfig>().WildIcons.ToArray()))
        .As<ILandingAnimator>()
        .InstancePerLifetimeScope();

      // Registered only under its concrete type, with one instance per scope.
      builder.RegisterType<Slot367CompositeLandingAnimatorComponentWithoutDelay>()
        .InstancePerLifetimeScope();
    }

    private void RegisterConfiguration(ContainerBuilder builder)
    {
      builder.RegisterType<Slot367ParamsConfig>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367PrecogConfig>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot414ExtendedConfig>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367ProgressionConfig>()
        .InstancePerLifetimeScope();

      // The main config is loaded for whatever slot id the id storage holds at resolution time,
      // once per lifetime scope. Every projection below reads from that same loaded object.
      builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot367MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
        .InstancePerLifetimeScope();

      // OnActivated runs PostConstruction right after each new instance is built and before it is
      // handed out. With per-scope lifetime, that happens once per scope.
      builder.RegisterType<Slot414SlotParams>()
        .As<IGraphicsSlotParams>()
        .InstancePerLifetimeScope()
        .OnActivated(h => h.Instance.PostConstruction());

      // Projections register the returned object under its declared type. The icons config
      // resolved elsewhere as Slot367IconsConfig comes from here if that is the property's type.
      builder.Register(c => c.Resolve<Slot367MainConfig>().Icons)
        .InstancePerLifetimeScope();

      builder.Register(c => c.Resolve<Slot367MainConfig>().ReelsHeight)
        .InstancePerLifetimeScope();

      builder.Register(c => c.Resolve<Slot367MainConfig>().AnticipationConfig)
        .InstancePerLifetimeScope();
      builder.Register(c => c.Resolve<Slot367MainConfig>().AnticipationConfig.AnticipationCalculatorConfig)
        .InstancePerLifetimeScope();
      // The nested anticipation configuration is exposed only through IAnticipationConfig, not
      // under its own type.
      builder.Register(c => c.Resolve<Slot367MainConfig>().AnticipationConfig.AnticipationConfiguration)
        .As<IAnticipationConfig>()
        .InstancePerLifetimeScope();

      // One registration with two services, so Slot367SwitcherConfig and IDefaultSwitcherConfig
      // return the same object within a scope.
      builder.Register(c => c.Resolve<Slot367MainConfig>().SwitcherConfig)
        .As<Slot367SwitcherConfig>()
        .As<IDefaultSwitcherConfig>()
        .InstancePerLifetimeScope();

      // Same two-service pattern for the respins fake-reels config.
      builder.Register(c => c.Resolve<Slot367MainConfig>().RespinsFakeReelsConfig)
        .As<Slot367RespinsFakeReelsConfig>()
        .As<IRespinsFakeReelsConfig>()
        .InstancePerLifetimeScope();
    }

    private void RegisterReelEngine(ContainerBuilder builder)
    {
      // SingleInstance makes this lambda run once for the whole container, resolving
      // IMultiReelEngine from the root scope. The same engine object is then returned as
      // IUpdatable everywhere.
      builder.Register(c => c.Resolve<IMultiReelEngine>())
        .As<IUpdatable>()
        .SingleInstance();
      builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
        .InstancePerLifetimeScope();

      // Offset calculator used by the Slot321 reel engine constructed just below.
      builder.RegisterType<Slot143ReelEngineOffsetCalculator>()
        .As<IRhombusReelEngineOffsetCalculator>()
        .InstancePerLifetimeScope();
      // Built by lambda to pass the reels height from the main config and two fixed trailing
      // arguments along with the resolved multi-engine services. It is exposed only as
      // ReelEngineComponentBase.
      builder.Register(c => new Slot321ReelEngineComponent(
        c.Resolve<Game>(), c.Resolve<IMultiEngineIconRenderObjects>(),
        c.Resolve<IMultiIconModel>(), c.Resolve<IMultiReelsConfigs>(), c.Resolve<IMultiEngineIconEnumerators>(),
        c.Resolve<IRhombusReelEngineOffsetCalculator>(), c.Resolve<Slot367MainConfig>().ReelsHeight, 0, false))
        .As<ReelEngineComponentBase>()
        .InstancePerLifetimeScope();

      // AsSelf plus As on one registration means the concrete type and IRhombusReelEngine share
      // one instance per scope.
      builder.RegisterType<RhombusReelEngineDecoratorComponent>()
        .AsSelf()
        .As<IRhombusReelEngine>()
        .InstancePerLifetimeScope();
    }

    private void RegisterProviders(ContainerBuilder builder)
    {
      // Registrar through which the Slot367 MaaS providers below are made available as
      // IProviderRegistrar.
      builder.RegisterType<Slot367MaasProviderRegistrar>()
        .As<IProviderRegistrar>()
        .InstancePerLifetimeScope();

      // Init game
      builder.RegisterType<Slot367StartGameRouteProvider>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367StartGameResponseProvider>()
        .InstancePerLifetimeScope();

      //Spin
      builder.RegisterType<Slot367MaasSpinResponseProvider>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367MaasSpinRouteProvider>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367MaasFreeSpinRouteProvider>()
        .InstancePerLifetimeScope();
      // SingleInstance: one request DTO configuration shared by every lifetime scope for the
      // container's lifetime, unlike the per-scope providers around it.
      builder.RegisterType<Slot367MaasRequestDtoConfiguration>()
        .As<IMaasRequestDtoConfiguration>()
        .SingleInstance();
      builder.RegisterType<Slot367MaasProgressProvider>()
        .As<ISlot367MaasProgressProvider>()
        .InstancePerLifetimeScope();

      // Position, scatter-value and boost providers and the boost converter are each exposed
      // through their own interface with one instance per scope.
      builder.RegisterType<Slot367PositionsProvider>()
        .As<ISlot367PositionsProvider>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367ScatValuesProvider>()
        .As<ISlot367ScatValuesProvider>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367BoostIconsProvider>()
        .As<ISlot367BoostIconsProvider>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367BoostIconsConverter>()
        .As<ISlot367BoostIconsConverter>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot367BoostUpgradesProvider>()
        .As<ISlot367BoostUpgradesProvider>()
        .InstancePerLifetimeScope();
      // Respin route provider, registered only under its concrete type.
      builder.RegisterType<Slot367MaasReSpinRouteProvider>()
        .InstancePerLifetimeScope();
    }

    private void RegisterFeatures(ContainerBuilder builder)
    {
      // TypedParameter supplies the bool constructor argument: false for the default trail
      // processor here, true for the extended one below. Both are registered as
      // ISlot414TrailProcessor, so a single resolution returns the extended one and a collection
      // returns both.
      builder.RegisterType<Slot414DefaultTrailProcessor>()
        .WithParameter(TypedParameter.From(false))
        .As<ISlot414TrailProcessor>()
        .InstancePerLifetimeScope();
      builder.RegisterType<Slot414ExtendedTrailProcessor>()
        .WithParameter(TypedParameter.From(true))
        .As<ISlot414TrailProcessor>()
        .InstancePerLifetimeScope();

      // Trail, pot and lions controllers are registered only under their concrete types, one
      // instance each per scope.
      builder.RegisterType<Slot367TrailController>()
        .InstancePerLifetimeScope();

      builder.RegisterType<Slot367PotController>()
        .InstancePerLifetimeScope();

      builder.RegisterType<Slot367LionsController>()
        .InstancePerLifetimeScope();
    }
  }
}
