/*
 * Configures the Autofac container for this slot's MAAS-based game client. Load layers the
 * inherited multi-engine registrations, then shared and game-specific modules, then a series of
 * private helpers that register configuration, server providers, reel engine, landing and
 * anticipation, footer, sounds, action providers, workers and state-machine transitions. Workers
 * are registered under string names and composed into series or parallel composites, and the
 * transition and state controllers look those composites up by name. Nearly everything is per
 * lifetime scope, so one slot session shares a single instance of each component, and named or
 * keyed lookups are checked only when a scope first resolves them.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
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
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot354.Anticipation;
using TelmeRia.Slot.Slot.Slot354.Listener;
using TelmeRia.Slot.Slot.Slot354.StartSlot;
using TelmeRia.Slot.Slot.Slot355.Animations.Workers;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.Slot.Slot377.Decorators;
using TelmeRia.Slot.Slot.Slot377.Footer;
using TelmeRia.Slot.Slot.Slot384.ActionProviders;
using TelmeRia.Slot.Slot.Slot384.Api.ApiService;
using TelmeRia.Slot.Slot.Slot384.Bonus;
using TelmeRia.Slot.Slot.Slot384.Components;
using TelmeRia.Slot.Slot.Slot384.Conditions;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Constants;
using TelmeRia.Slot.Slot.Slot384.FastSpin;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Workers;
using TelmeRia.Slot.Slot.Slot384.Footer;
using TelmeRia.Slot.Slot.Slot384.Icons;
using TelmeRia.Slot.Slot.Slot384.Landing;
using TelmeRia.Slot.Slot.Slot384.Providers;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpinsSelection;
using TelmeRia.Slot.Slot.Slot384.Providers.Spin;
using TelmeRia.Slot.Slot.Slot384.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot384.StartGame;
using TelmeRia.Slot.Slot.Slot384.Workers;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot384.Module
{
    /// <summary>
    /// Builder module for this slot; it only registers types and resolves nothing itself, so every
    /// dependency is checked when a lifetime scope activates a component.
    /// </summary>
    public class Slot384MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// The helper calls run after the module registrations, so for a single resolve they
        /// replace any same-service registrations those modules make.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that, under Autofac's last-registration-wins rule, every registration
            // below takes precedence over a base registration for the same service when a single
            // instance is resolved.
            base.Load(builder);

            // Shared start-slot popup module; the two lines after it supply this slot's controller
            // and validator for the services that popup flow uses.
            builder.RegisterModule<StartSlotPopupModule>();
            // Built by a lambda so the fixed string key "tooltip_btn" can be passed next to the
            // resolved touch-area provider.
            builder.Register(c => new InfoTooltipComponent(c.Resolve<ITouchAreaProvider>(), "tooltip_btn")).InstancePerLifetimeScope();
            // ExternallyOwned tells Autofac not to dispose this controller when its scope ends, so
            // whatever creates and closes the popup owns its disposal.
            builder.RegisterType<Slot354ShowStartSlotPopupController>().As<ShowStartSlotPopupController>().ExternallyOwned();
            builder.RegisterType<Slot384StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot384MaasModule>();
            builder.RegisterModule<Slot384BonusGameModule>();
            // Fast-spin registrations are grouped in a helper but called here among the module
            // registrations, so later module or helper registrations of the same services would
            // override them.
            RegisterFastSpin(builder);
            builder.RegisterModule<Slot384JackpotModule>();

            builder.RegisterModule<PaytableModule>();
            // The paytable controller is also ExternallyOwned; the scope never disposes it.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>().As<PaytablePopupController>().ExternallyOwned();
            // Supplies this slot's own IConditionRegistrar; named conditions such as "IsExtraWin"
            // and "IsBonusGame" used by the conditional workers below are looked up through
            // IConditionProvider.
            builder.RegisterType<Slot384ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterModule<Slot384StateMachineModule>();
            builder.RegisterModule<Slot384FreeSpinsModule>();
            builder.RegisterModule<Slot384FakeReelsModule>();

            // RegisterConfiguration comes before the helpers that read Slot384IconsConfig in their
            // lambdas, although Autofac would accept any order because those lambdas run only at
            // resolve time.
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterReelEngine(builder);
            RegisterLandingAnimators(builder);
            RegisterDecorators(builder);
            RegisterAnticipation(builder);
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            RegisterSounds(builder);
            RegisterActionProviders(builder);
            RegisterWorkers(builder);
            RegisterTransitions(builder);
            RegisterProgression(builder);

            // General runtime components for the slot scope, each with one instance per lifetime
            // scope.
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // Exposed only as DefaultIconModelComponent, so consumers asking for the base type
            // receive this multi-engine variant.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384CustomBackgroundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<MultiModeSwitcherInitComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot370ErrorHandler>().InstancePerLifetimeScope();

            // One registration exposed under three services, so within a scope the concrete type,
            // the base class and the interface all resolve to the same switcher instance.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>()
                .AsSelf()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot273IconsSwitcher>()
                .InstancePerLifetimeScope();
                
            // Replaces the FreeSpinAnimationComponent service with this slot's multi-engine
            // variant.
            builder.RegisterType<Slot384MultiEngineFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot384IconSwitcher>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Static because it touches no instance state; it pairs the shared fast-spin module with
        /// this slot's data, configuration and button-visibility overrides.
        /// </summary>
        private static void RegisterFastSpin(ContainerBuilder builder)
        {
            builder.RegisterModule<FastSpinMaasModule>();
            builder.RegisterType<Slot384FastSpinDataProvider>().As<FastSpinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384FastSpinConfigurationProvider>().As<IFastSpinConfigurationProvider>().InstancePerLifetimeScope();
            // TypedParameter.From("fastspin_holder") fills the constructor parameter of type
            // string, so the visibility component receives this fixed holder key without resolving
            // it.
            builder.RegisterType<Slot384DefaultFastSpinButtonVisibilityComponent>()
                .WithParameter(TypedParameter.From("fastspin_holder"))
                .As<DefaultFastSpinButtonVisibilityComponent>()
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Bowl-milestone progression services; the bowl controller is exposed only through its
        /// interface, the other helpers under their concrete types.
        /// </summary>
        private void RegisterProgression(ContainerBuilder builder)
        {
            // The bowl workers registered in RegisterWorkers (init, update, restore) are the parts
            // of the worker graph that drive this progression feature.
            builder.RegisterType<Slot384BowlsController>()
                .As<ISlot384BowlController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot384BowlsEmotionsProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot384BowlDataProvider>()
                .InstancePerLifetimeScope();
            
           builder.RegisterType<Slot384TokenProvider>()
                .InstancePerLifetimeScope();
           
           builder.RegisterType<Slot384FlyAnimationsProvider>()
               .InstancePerLifetimeScope();
           
           builder.RegisterType<Slot384FlyingPositionCalculator>()
               .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each registration adds one more ITransitionController or IStateMachineStateController;
        /// they are separate registrations of the same service, so a consumer resolving the
        /// collection receives all of them, while a single resolve would return only the last.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            // Pairs a named worker with a TransitionIndex built from a transition type plus source
            // and target state names; here the InitGame to Idle transition runs the "InitToIdle"
            // composite, which only restores the bowls.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("InitToIdle"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();

            // Idle to MakeRequest runs "SlotStart", the SlotActionWorker backed by the
            // "StartRegularSpin" action provider.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                .InstancePerLifetimeScope();

            // Two transitions share the MakeRequest to Stop state pair and the same "SlotStop"
            // worker; they differ only in the transition type, regular spin here and scatter in
            // the next registration.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Same worker and states as the regular-spin stop, keyed instead by the scatter
            // transition type.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Stop to RegularSpin runs the largest composite, "StopToRegularSpin", which handles
            // extra win, bonus footer state, bowls, win lines and footer refresh.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToRegularSpin"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRegularSpin<SpinResponse>>("Stop", "RegularSpin")))
                .InstancePerLifetimeScope();

            // RegularSpin to Idle replays only the win-lines animation through a one-child series
            // composite.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("RegularSpinToIdle"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>
                    ("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();

            // Free spins reuse the regular "SlotStart" worker to start the reels, so a free-spin
            // request starts through the same action provider as a regular spin.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest")))
                .InstancePerLifetimeScope();

            // The free-spin stop uses a composite that first runs "SlotStop" and then win lines
            // and footer update together, rather than the bare "SlotStop" used for regular and
            // scatter stops.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositeFreeSpinSlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Binds a worker to a whole state instead of a transition; the state is named by the
            // literal "EndOfFreeSpins", while the other state controllers take their names from
            // Slot384Constants.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndFreeSpinsCompositeWorker"))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .InstancePerLifetimeScope();

            // Stop to Scatter runs "StopToScatterWorker", which sets the footer busy, may play the
            // extra win, then runs bowls, win lines and footer update together before setting the
            // footer idle.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToScatterWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex
                                                       .FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();

            // Recovery path from InitGame straight into FreeSpinRecovery, restoring the indicator,
            // the free-spins state, the bowls and the footer.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinsRecoveryCompositeWorker"))
                .WithParameter(TypedParameter
                                   .From(
                                       TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>(
                                           "InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();
                
            // The free-spin mode selection state runs "BeginFreeSpinsCompositeWorker", which
            // contains the selection worker and then starts the free spins.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("BeginFreeSpinsCompositeWorker"))
                .WithParameter(TypedParameter.From(Slot384Constants.SelectFreeSpinMode))
                .InstancePerLifetimeScope();
                
            // Scatter to FreeSpin runs the extra free-spins counter worker; the name
            // "ExtrFreeSpinsCounterWorker" must match its registration in RegisterWorkers exactly,
            // since named lookups are checked only at resolve time.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ExtrFreeSpinsCounterWorker"))
                .WithParameter(TypedParameter
                                   .From(
                                       TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>(
                                           "Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();

            // Play and restore bonus states share PlayBonusWorker, BowlsInitWorker and the footer
            // refresh; the restore variant adds a bowls restore before playing.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositePlayBonusWorker"))
                .WithParameter(TypedParameter.From(Slot384Constants.PlayBonusGame))
                .InstancePerLifetimeScope();

            // Restore variant for the bonus state; it runs the same bonus sequence after
            // BowlsRestoreWorker and starts from the busy-stop footer state instead of busy-spin.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositeRestoreBonusWorker"))
                .WithParameter(TypedParameter.From(Slot384Constants.RestoreBonusGame))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers single workers by name and builds composites from them. A composite lambda
        /// resolves its children by name when the composite is first resolved in a scope; each
        /// child is per-scope, so a worker shared by several composites is the same instance in all
        /// of them.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Three bowl workers are used at different points: restore on init and recovery,
            // update after spins, init after bonus play and on free-spins selection recovery.
            builder.RegisterType<Slot384BowlsRestoreWorker>()
                .Named<IWorker>("BowlsRestoreWorker")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot384UpdateFooterAfterBonusGameWorker>()
                .Named<IWorker>("UpdateFooterAfterBonusGameWorker")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot384BowlsUpdateWorker>()
                .Named<IWorker>("BowlsUpdateWorker")
                .InstancePerLifetimeScope();

            // Start worker is fed the action provider registered under the name
            // "StartRegularSpin"; ForKeyed resolves a keyed service, so this relies on Autofac
            // treating a string service name and a string key as the same lookup.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>("SlotStart")
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartRegularSpin"))
                .InstancePerLifetimeScope();

            // Keyed by SpinType.REGULAR, so the stop worker receives the stop action provider
            // built with "RegularSounds"; the provider keyed FREE_SPINS is the variant built with
            // "FreeSpinsSounds".
            builder.RegisterType<Slot384SlotStopWorker>()
                .Named<IWorker>("SlotStop")
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.REGULAR))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot384FreeSpinSelectionWorker>()
                .Named<IWorker>("FreeSpinSelectionWorker")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot384BeginFreeSpinsWorker>()
                .Named<IWorker>("BeginFreeSpinsWorker")
                .InstancePerLifetimeScope();

            // A shared win-lines worker reused under the name "WinLinesAnimationWorker" by several
            // composites below.
            builder.RegisterType<Slot355WinLinesWorker>()
                .Named<IWorker>("WinLinesAnimationWorker")
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot384UpdateFooterWorker>()
                .Named<IWorker>("UpdateFooterWorker")
                .InstancePerLifetimeScope();
            
            // The counter worker for extra free spins, resolved by the Scatter to FreeSpin
            // transition.
            builder.RegisterType<Slot384ExtraFreeSpinsCounterWorker>()
                .Named<IWorker>("ExtrFreeSpinsCounterWorker")
                .InstancePerLifetimeScope();

            // Series composite for Stop to RegularSpin, in argument order: footer to busy-spin and
            // the extra win, both gated on "IsExtraWin"; an ungated footer to idle-spin; footer to
            // busy-spin gated on "IsBonusGame"; bowls update; win lines gated on "IsBonusGame";
            // footer to idle-spin; footer refresh. "Footer_UpdateState_ToIdleSpin" sits as a
            // direct argument between the conditional workers, so it runs whatever either
            // condition is.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                            c.Resolve<IConditionProvider>(),
                            "IsExtraWin"
                        ),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("ExtraWin"),
                            c.Resolve<IConditionProvider>(),
                            "IsExtraWin"),
                            c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                            c.Resolve<IConditionProvider>(),
                            "IsBonusGame"),
                        c.ResolveNamed<IWorker>("BowlsUpdateWorker"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
                            c.Resolve<IConditionProvider>(),
                            "IsBonusGame"),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),
                        c.ResolveNamed<IWorker>("UpdateFooterWorker")
                        )
                    )
                .Named<IWorker>("StopToRegularSpin")
                .InstancePerLifetimeScope();

            // A series composite with one child, so RegularSpin to Idle simply replays the win
            // lines.
            builder.Register(
                    c => new CompositeSeriesWorker(c.ResolveNamed<IWorker>("WinLinesAnimationWorker")))
                .Named<IWorker>("RegularSpinToIdle")
                .InstancePerLifetimeScope();
            
            // For Stop to Scatter the bowls update, win-lines animation and footer update are
            // grouped in a parallel composite between the busy-stop and idle-spin footer states.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("ExtraWin"),
                            c.Resolve<IConditionProvider>(),
                            "IsExtraWin"),
                        new CompositeParallelWorker(
                            c.ResolveNamed<IWorker>("BowlsUpdateWorker"),
                            c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
                            c.ResolveNamed<IWorker>("UpdateFooterWorker")
                        ),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
                        )
                    )
                .Named<IWorker>("StopToScatterWorker")
                .InstancePerLifetimeScope();

            // Free-spin stop: reels stop first through "SlotStop", then win lines and the footer
            // update are grouped in a parallel composite, so win presentation follows the stop.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("SlotStop"),
                        new CompositeParallelWorker(
                            c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
                            c.ResolveNamed<IWorker>("UpdateFooterWorker"))
                        )
                    )
                .Named<IWorker>("CompositeFreeSpinSlotStop")
                .InstancePerLifetimeScope();

            // Bonus play and bowl initialisation workers, used together by the play and restore
            // bonus composites.
            builder.RegisterType<Slot384PlayBonusWorker>()
                .Named<IWorker>("PlayBonusWorker")
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot384BowlsInitWorker>()
                .Named<IWorker>("BowlsInitWorker")
                .InstancePerLifetimeScope();

            // Bonus play sequence: footer busy, play the bonus, reinitialise the bowls, refresh
            // the footer for the bonus result, play the extra win only when "IsExtraWin" holds,
            // then footer idle.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                        c.ResolveNamed<IWorker>("PlayBonusWorker"),
                        c.ResolveNamed<IWorker>("BowlsInitWorker"),
                        c.ResolveNamed<IWorker>("UpdateFooterAfterBonusGameWorker"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("ExtraWin"),
                            c.Resolve<IConditionProvider>(),
                            "IsExtraWin"),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
                        )
                    )
                .Named<IWorker>("CompositePlayBonusWorker")
                .InstancePerLifetimeScope();

            // Same as the play-bonus sequence but starts from the busy-stop footer state and
            // restores the bowls before the bonus is replayed.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                        c.ResolveNamed<IWorker>("BowlsRestoreWorker"),
                        c.ResolveNamed<IWorker>("PlayBonusWorker"),
                        c.ResolveNamed<IWorker>("BowlsInitWorker"),
                        c.ResolveNamed<IWorker>("UpdateFooterAfterBonusGameWorker"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("ExtraWin"),
                            c.Resolve<IConditionProvider>(),
                            "IsExtraWin"),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
                        )
                    ).Named<IWorker>("CompositeRestoreBonusWorker")
                .InstancePerLifetimeScope();
                
            // Begin free spins: footer busy-stop, optional extra win, footer update and win lines,
            // bowls init only when "IsFreeSpinsSelectionRecovery" holds, then the mode selection,
            // the indicator and finally the start of free spins. The selection worker precedes
            // BeginFreeSpinsWorker in the argument order.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("ExtraWin"),
                            c.Resolve<IConditionProvider>(),
                            "IsExtraWin"),
                        c.ResolveNamed<IWorker>("UpdateFooterWorker"),
                        c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("BowlsInitWorker"),
                            c.Resolve<IConditionProvider>(), 
                            "IsFreeSpinsSelectionRecovery"),
                        c.ResolveNamed<IWorker>("FreeSpinSelectionWorker"),
                        c.ResolveNamed<IWorker>("Indicator_Show"),
                        c.ResolveNamed<IWorker>("BeginFreeSpinsWorker")
                        )
                    )
                .Named<IWorker>("BeginFreeSpinsCompositeWorker")
                .InstancePerLifetimeScope();
                
            // Recovery counterpart of the begin sequence; it restores the indicator instead of
            // showing it and skips the selection step.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Indicator_Restore"),
                        c.ResolveNamed<IWorker>("BeginFreeSpinsWorker"),
                        c.ResolveNamed<IWorker>("BowlsRestoreWorker"),
                        c.ResolveNamed<IWorker>("UpdateFooterWorker")
                        ))
                      
                .Named<IWorker>("FreeSpinsRecoveryCompositeWorker")
                .InstancePerLifetimeScope();
            
            // The end-of-free-spins worker, resolved by name only by the composite below.
            builder.RegisterType<Slot384EndFreeSpinsWorker>()
                .Named<IWorker>("FreeSpinsEndWorker")
                .InstancePerLifetimeScope();
                
            // End of free spins: footer busy-stop, end-of-free-spins popup, the end worker,
            // optional extra win, then footer idle-spin.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                        c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                        c.ResolveNamed<IWorker>("FreeSpinsEndWorker"),
                        new SingleConditionalWorker(
                            c.ResolveNamed<IWorker>("ExtraWin"),
                            c.Resolve<IConditionProvider>(),
                            "IsExtraWin"),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
                        )
                    )
                .Named<IWorker>("EndFreeSpinsCompositeWorker")
                .InstancePerLifetimeScope();

            // One-child composite so the InitGame to Idle transition only restores the bowl state
            // at start-up.
            builder.Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("BowlsRestoreWorker")
                        )
                    ).Named<IWorker>("InitToIdle")
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Action providers are told apart by name, by key or by generic service, and each receives
        /// the reel sound model for its spin type through a named ResolvedParameter.
        /// </summary>
        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // Named "StartRegularSpin", the name the "SlotStart" worker requests.
            builder.RegisterType<Slot384StartRegularSpinActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Named<ISlotActionProvider>("StartRegularSpin")
                .InstancePerLifetimeScope();
                
            // Both stop providers also carry the name "RegularStopActionProvider", so a by-name
            // resolve gets only the later one; the SpinType keys separate them. With no lifetime
            // call they use Autofac's default of a new instance per resolve.
            builder.RegisterType<Slot384RegularStopActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Named<ISlotActionProvider>("RegularStopActionProvider")
                .Keyed<ISlotActionProvider>(SpinType.REGULAR);
                
            // Free-spin stop provider: same type, built with "FreeSpinsSounds" and keyed by
            // SpinType.FREE_SPINS.
            builder.RegisterType<Slot384RegularStopActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Named<ISlotActionProvider>("RegularStopActionProvider")
                .Keyed<ISlotActionProvider>(SpinType.FREE_SPINS);
                
            // Unkeyed no-win-line provider with regular sounds; a plain resolve of
            // ISlotActionProvider<WinLineActionType> returns this instance.
            builder.RegisterType<Slot384RegularSpinNoWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope();
                
            // Free-spins counterpart, reachable only by the SpinType.FREE_SPINS key.
            builder.RegisterType<Slot384RegularSpinNoWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Keyed<ISlotActionProvider<WinLineActionType>>(SpinType.FREE_SPINS)
                .InstancePerLifetimeScope();
            
        }

        /// <summary>
        /// Footer overrides: total-win animation, the footer bound to the game state machine and
        /// its event sender, each exposed only as the shared base type.
        /// </summary>
        private void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot384TotalWinAnimationComponent>().As<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384FooterWithGameStateMachine<Slot384Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Icon draw order comes from the configured priority icon ids.
        /// </summary>
        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // Reads PriorityIconIds once when the component is created, so a config change later
            // in the scope does not reorder icons.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot384IconsConfig>().PriorityIconIds)).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Anticipation uses a continuous calculator, and both the controller and the reel
        /// anticipator factory receive the same icon list.
        /// </summary>
        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ContinuousCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
            // The predicate matches only a parameter whose declared type is exactly IList<int>.
            // The value is ScatterIcons united with WildIcons, deduplicated, scatter ids first:
            // scatter {10} and wild {11, 10} give [10, 11].
            builder.RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                        (p, c) => c.Resolve<Slot384IconsConfig>().ScatterIcons.Union(c.Resolve<Slot384IconsConfig>().WildIcons).ToList()))
                .As<IAnticipationController>().InstancePerLifetimeScope();
            // The factory receives its own list built from the same union, separate from the
            // controller's list.
            builder.RegisterType<Slot354AnticipatorFactory>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                        (p, c) => c.Resolve<Slot384IconsConfig>().ScatterIcons.Union(c.Resolve<Slot384IconsConfig>().WildIcons).ToList()))
                .As<IReelAnticipatorFactory>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Reel-spin sound component wired to the slot state listener.
        /// </summary>
        private void RegisterSounds(ContainerBuilder builder)
        {
            // Three reel-spin clip names are passed positionally, so their order must match the
            // constructor's parameter order.
            builder.Register(c => new AutoSpinsFreeSpinsSoundComponent(
                c.Resolve<SlotStateListenerComponent>(),
                "reels_spin_2",
                "reels_spin_1",
                "reels_spin_3")).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Wraps the spin requestor with the multi-engine decorator.
        /// </summary>
        private void RegisterDecorators(ContainerBuilder builder)
        {
            // Every resolve of ISpinRequestor<SpinResponse> returns the decorator wrapping
            // whatever requestor is registered, so callers never get the bare implementation.
            builder.RegisterDecorator<Slot377MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        /// <summary>
        /// Landing animators: a landed-icon component, this slot's landing animation and a
        /// composite landing animator.
        /// </summary>
        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            // Icon list is scatter, then regular, then wild ids with duplicates dropped by Union,
            // so an id in several groups appears once at its first position; "anim" and the three
            // state names are fixed strings.
            builder.Register(
                    c => new LandedIconComponent(
                        new List<int>().Union(
                            c.Resolve<Slot384IconsConfig>().ScatterIcons).Union(
                            c.Resolve<Slot384IconsConfig>().RegularIcons).Union(
                            c.Resolve<Slot384IconsConfig>().WildIcons).ToList(),
                        "anim",
                        new[] { "anticipation", "fly", "transition" }))
                        .InstancePerLifetimeScope();

            // Takes the icon config, then literal positional values and the condition provider,
            // and last the deduplicated scatter-plus-wild ids as an array; exposed only as
            // ILandingAnimator.
            builder.Register(c => new Slot384LandingAnimationComponent(
                    c.Resolve<Slot384IconsConfig>(),
                    new List<int> { 0 },
                    false,
                    3,
                    c.Resolve<IConditionProvider>(),
                    new[] { 1, 1, 1, 1, 1},
                    c.Resolve<Slot384IconsConfig>().ScatterIcons.Union(c.Resolve<Slot384IconsConfig>().WildIcons).ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Composite landing animator, registered under its own type.
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Everything derives from Slot384MainConfig, which is loaded once per scope; the
        /// sub-config registrations resolve it again and therefore read the same instance.
        /// </summary>
        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot384ParamsConfig>().InstancePerLifetimeScope();
            // Loads the custom config for the slot id held in ICurrentSlotIdStorage at the moment
            // of first resolve, so the id must be set before any config consumer is created in the
            // scope.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot384MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // OnActivated calls PostConstruction after the constructor and injection complete,
            // before the instance is handed to its first consumer.
            builder.RegisterType<Slot384SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(e => e.Instance.PostConstruction());

            // Sub-configs are exposed under their own types, so components can depend on icons or
            // anticipation settings without the whole main config.
            builder.Register(c => c.Resolve<Slot384MainConfig>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot384MainConfig>().AnticipationConfig).InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot384MainConfig>().AnticipationConfig.AnticipationCalculatorConfig)
                .InstancePerLifetimeScope();
            // The explicit type argument registers the result as IAnticipationConfig instead of
            // the property's declared type.
            builder.Register<IAnticipationConfig>(c => c.Resolve<Slot384MainConfig>().AnticipationConfig.AnticipationConfiguration)
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();

            // Switcher config is available both as its concrete type and as
            // IDefaultSwitcherConfig, and both return the same per-scope object.
            builder.Register(c => c.Resolve<Slot384MainConfig>().SwitcherConfig)
                .AsSelf()
                .As<IDefaultSwitcherConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot384MainConfig>().BackgroundConfig).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Reel engine: the multi-engine is exposed for updates, plus default and multi-engine
        /// components.
        /// </summary>
        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // Forwards IMultiReelEngine as IUpdatable; SingleInstance caches the first engine
            // returned for the container's whole lifetime, unlike the per-scope registrations
            // around it.
            builder.Register(c => c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // The multi-engine component is built with the literal true and exposed only as
            // ReelEngineComponentBase.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Provider registrar, DTO configuration and the route and response providers for start
        /// game, spins, free spins and free-spin selection.
        /// </summary>
        private void RegisterProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot384MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
            // The DTO configuration is SingleInstance, shared across all scopes, while the
            // providers around it are per scope.
            builder.RegisterType<Slot384MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();

            builder.RegisterType<Slot384StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384FreeSpinsSelectionRouteProvider>().InstancePerLifetimeScope();
            // Selection and mode providers are exposed only through their interfaces, so consumers
            // depend on ISlot384FreeSpinSelectionProvider and ISlot384FreeSpinModeProvider.
            builder.RegisterType<Slot384FreeSpinSelectionProvider>().As<ISlot384FreeSpinSelectionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384FreeSpinModeProvider>().As<ISlot384FreeSpinModeProvider>().InstancePerLifetimeScope();
        }
    }
}
