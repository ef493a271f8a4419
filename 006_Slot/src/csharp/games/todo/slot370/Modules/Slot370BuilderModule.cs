/*
 * Sets up Autofac wiring for one slot game: configuration taken from a main config loaded for the
 * current slot id, server route and response providers, the reel engine, animation, wheel, precog
 * and sound components, and a graph of named workers. Load runs the base module first, then
 * registers feature sub-modules, then calls the private and virtual Register* groups in a fixed
 * order. Named workers are assembled into series and parallel chains, and
 * WorkerStateMachineController and WorkerTransitionController bind those chains to state names and
 * to typed state-machine transitions. Most components are created once per lifetime scope; two
 * registrations are container-wide singletons.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot370.ActionProviders;
using TelmeRia.Slot.Slot.Slot370.Animations;
using TelmeRia.Slot.Slot.Slot370.Api.ApiConfiguration;
using TelmeRia.Slot.Slot.Slot370.Background;
using TelmeRia.Slot.Slot.Slot370.Conditions;
using TelmeRia.Slot.Slot.Slot370.Configs;
using TelmeRia.Slot.Slot.Slot370.Engine;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.Slot.Slot370.FakeReels;
using TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Controller;
using TelmeRia.Slot.Slot.Slot370.Features.Precog;
using TelmeRia.Slot.Slot.Slot370.FreeSpins;
using TelmeRia.Slot.Slot.Slot370.Icons;
using TelmeRia.Slot.Slot.Slot370.Jackpots;
using TelmeRia.Slot.Slot.Slot370.Providers;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using TelmeRia.Slot.Slot.Slot370.Wheel.Wilds;
using TelmeRia.Slot.Slot.Slot370.Workers;
using Slots;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using Slots.Common;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot354.Anticipation;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot370.Footer;

namespace TelmeRia.Slot.Slot.Slot370.Modules
{
    /// <summary>
    /// Autofac module for the game's lifetime scope. It extends the multi-engine components module,
    /// so everything registered here is added on top of the base registrations.
    /// </summary>
    public class Slot370BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Registration name for the regular stop action provider. Through nameof its value is the
        /// literal text of its own name, so callers resolving by this constant and callers
        /// resolving by that string reach the same registration.
        /// </summary>
        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);

        /// <summary>
        /// Autofac resolves a single service to its last registration. Because base.Load runs
        /// first, any service registered both by the base module and in this method resolves to the
        /// registration made here.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The start-slot popup module is given the DoubleAnimated closing structure, which
            // selects how the popup's close sequence is built.
            builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.DoubleAnimated));
            
            // Reuses the start-slot popup validator from the Slot278 namespace as this game's
            // IStartSlotPopupValidator, with one instance per scope.
            builder.RegisterType<Slot278StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();
            
           builder.RegisterModule<Slot370JackpotModule>();

           // TypedParameter matches by type, so any string constructor parameter of
           // InfoTooltipComponent receives "btn_info"; the other parameters still come from the
           // container.
           builder.RegisterType<InfoTooltipComponent>()
               .InstancePerLifetimeScope()
               .WithParameter(TypedParameter.From("btn_info"));
            
           builder.RegisterModule<MaasCommonSlotBuilderModule>();
           builder.RegisterModule<TelmeRia.Slot.Slot.Slot370.Modules.Slot370MaasModule>();
           
           builder.RegisterModule<PaytableModule>();
           
           // ExternallyOwned stops Autofac from disposing the controller. With no lifetime set,
           // every resolution of PaytablePopupController builds a new instance.
           builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
               .As<PaytablePopupController>()
               .ExternallyOwned();

           // The string condition names used by the conditional workers in RegisterWorkers are
           // looked up through IConditionProvider at run time. A name the provider does not know
           // only fails when that worker runs.
           builder.RegisterType<Slot370ConditionRegistrar>()
               .As<IConditionRegistrar>()
               .InstancePerLifetimeScope();

           builder.RegisterModule<Slot370StateMachineModule>();
           
           builder.RegisterModule<Slot370FreeSpinsModule>();
           
           builder.RegisterModule<Slot370ExtraWinModule>();
           
            // The registration groups run in this order. RegisterPrecog, RegisterActionProviders
            // and RegisterFooter are virtual, so a subclass can replace those groups without
            // copying the rest of Load.
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterReelEngine(builder);
            RegisterLandingAnimators(builder);
            RegisterDecorators(builder);
            RegisterAnticipation(builder);
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            RegisterSounds(builder);
            RegisterPrecog(builder);
            RegisterWorkers(builder);
            RegisterTransitions(builder);
            RegisterActionProviders(builder);
            RegisterWheel(builder);
            RegisterFly(builder);
            RegisterIcons(builder);

            // Registered only as its own type, so consumers must ask for Slot370TopTapesReplacer
            // by its concrete type.
            builder.RegisterType<Slot370TopTapesReplacer>()
                .InstancePerLifetimeScope();
            
            // As<RegularSpinAnimationComponent> replaces the default self-registration. The
            // concrete Slot370 type cannot be resolved directly, only through the base component
            // type. The same applies to every As-only registration below.
            builder.RegisterType<Slot370RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot370FreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // The string "anim_icons_holder_0" goes to the component's string constructor
            // parameter, which by its value names a holder object for the scatter animation.
            builder.RegisterType<Slot370ScaleScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .WithParameter(TypedParameter.From("anim_icons_holder_0"))
                .InstancePerLifetimeScope();
            
            // Exposed only as SpinGameLogicComponentListener. Any code that collects all listeners
            // of that type also receives this auto-spin animation component.
            builder.RegisterType<Slot370AutoSpinAnimationComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370TotalWinAnimationComponentNew>()
                .As<TotalWinAnimationComponentNew>()
                .InstancePerLifetimeScope();

            // The error handler and the launcher and update components below are registered as
            // self, one per scope, for consumers that depend on the concrete types.
            builder.RegisterType<Slot370ErrorHandler>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<RunnerComponentsLauncherComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<UpdateComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370JackpotPopupController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            // Built by a lambda so that the four strings reach the constructor by position after
            // the resolved IConditionProvider. Reordering them changes which background name goes
            // to which constructor parameter.
            builder.Register<Slot370CustomBackgroundComponent>(c => 
                new Slot370CustomBackgroundComponent(c.Resolve<IConditionProvider>(), "bg", "default", "fs", "respin")).InstancePerLifetimeScope();
            
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            
            
            // A lambda supplies the three sound names by position after the resolved
            // SlotStateListenerComponent, so their order must follow the constructor's parameter
            // order.
            builder.Register<AutoSpinsFreeSpinsSoundComponent>(c => 
                new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "reels_spin_2", "reels_spin_1", "respin_background")).InstancePerLifetimeScope();
            
            // The fully qualified name selects the SlotBalanceController from
            // TelmeRia.Shared.SlotGame.Balance, which none of the using directives import.
            builder.RegisterType<TelmeRia.Shared.SlotGame.Balance.SlotBalanceController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot370CustomFreeSpinsIndicatorComponent>()
                .As<CustomFreeSpinsIndicatorComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Holds the flying-feature controller. It also registers the wheel animation provider
        /// under its interface, so that provider is available even though it sits outside
        /// RegisterWheel.
        /// </summary>
        private void RegisterFly(ContainerBuilder builder)
        {
            builder.RegisterType<Slot370FlyController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370WheelAnimProvider>()
                .As<ISlot370WheelAnimProvider>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the wheel feature as concrete types with one instance per scope. The
        /// controllers, facade, configs and processors that depend on each other therefore share
        /// single instances within a scope.
        /// </summary>
        private void RegisterWheel(ContainerBuilder builder)
        {
            builder.RegisterType<Slot370WheelController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370JackpotWheelController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370WheelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot370WheelControllerFacade>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370WheelConfig>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370JackpotWheelConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot370BonusWheelProcessor>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370WheelGameResultProcessor>()
                .InstancePerLifetimeScope();
            
            // Slot370WildsController comes from the Wheel.Wilds namespace and is registered with
            // the rest of the wheel types.
            builder.RegisterType<Slot370WildsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterIcons(ContainerBuilder builder)
        {
            // Icon replacement is reachable only through ISlot370IconReplacer, because As replaces
            // the self-registration.
            builder.RegisterType<Slot370IconReplacer>()
                .As<ISlot370IconReplacer>()
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Virtual so a derived module can supply another precog setup. The config type comes from
        /// the Slot367 namespace and is paired with this game's precog controller.
        /// </summary>
        protected virtual void RegisterPrecog(ContainerBuilder builder)
        {
            builder.RegisterType<Slot367PrecogConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot370PrecogController>()
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Each controller receives its worker through ResolvedParameter.ForNamed, so each string
        /// here must match a Named&lt;IWorker&gt; registration exactly or resolution throws.
        /// Because IStateMachineStateController and ITransitionController are registered several
        /// times, a consumer taking IEnumerable gets all of them, while a single resolution gets
        /// only the last one.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            // Binds the "Process_Wheel_Win" worker chain to the state the string parameter names
            // "Wheel". The string reaches the constructor's string parameter by type.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Process_Wheel_Win"))
                .WithParameter(TypedParameter.From("Wheel"))
                .InstancePerLifetimeScope();
            
            // Binds the end-of-free-spins composite to the state named "EndOfFreeSpins".
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("COMPOSITE_END_FREE_SPINS_WORKER"))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .InstancePerLifetimeScope();
            
            // A TransitionIndex is built from a transition type and a (from, to) pair of state
            // names. Here the recovery chain runs on the InitGame to FreeSpinRecovery transition.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FREE_SPINS_RECOVERY_WORKER"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();
            
            // MakeRequest to Stop appears twice, once here and once for SLOT_STOP_FS. The generic
            // transition type, regular or free spin, is what tells the two indexes apart.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SLOT_STOP_REGULAR"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            // The Stop to ImmediatelyStop transition runs the "Immediately_Stop" worker registered
            // in RegisterWorkers.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Immediately_Stop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToImmediatelyStop<SpinResponse>>("Stop", "ImmediatelyStop")))
                .InstancePerLifetimeScope();

            // Game start into Idle runs "INIT_TO_IDLE", which wraps only the slot init worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("INIT_TO_IDLE"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SLOT_STOP_FS"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Virtual so a derived module can replace the action providers. Both providers get the
        /// sound model registered under the name "RegularSounds".
        /// </summary>
        protected virtual void RegisterActionProviders(ContainerBuilder builder)
        {
            // Registered both by name and by SpinType.REGULAR key. SLOT_STOP_WORKER resolves it by
            // key. With no lifetime set, each resolution gets a new instance.
            builder.RegisterType<Slot370RegularStopActionProvider>()
                .Named<ISlotActionProvider>(RegularStopActionProvider)
                .Keyed<ISlotActionProvider>(Shared.Slot.Config.NRE.SpinType.REGULAR)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

            // Registered as self and as the win-line provider interface with one instance per
            // scope, so both services return the same object within a scope.
            builder.RegisterType<Slot370RegularWinLineActionProvider>()
                .AsSelf()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Registers the named workers used by the transitions and state controllers. Lambda
        /// registrations resolve their named children only when the composite is first built in a
        /// scope, so a missing name surfaces at that point rather than at container build.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The wheel-win chain runs its children in the listed order. It sets the footer busy,
            // shows the indicator only when restoring a wheel game in free spins, processes the
            // wheel bonus and the social jackpot, then applies the START_FS_POPUP,
            // Wheel_Extra_Win, restore win-line, retrigger and not-free-spin gates, and finally
            // returns the footer to idle. Each SingleConditionalWorker is gated by its named
            // condition.
            builder.Register(c => new CompositeSeriesWorker(
                    c.Resolve<FooterToBusySpinWorker>(),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("Indicator_Show"), 
                        c.Resolve<IConditionProvider>(), "IS_WHEEL_GAME_RESTORE_IN_FREE_SPINS"),
                    c.ResolveNamed<IWorker>("Process_Wheel_Bonus"),
                    c.Resolve<Slot370ProcessSocialJackpotWorker>(),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("UpdateFooterWinWorker"), 
                        c.Resolve<IConditionProvider>(), "START_FS_POPUP"),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("ExtraWin"), 
                        c.Resolve<IConditionProvider>(), "Wheel_Extra_Win"),
                    new CompositeParallelWorker(
                        new SingleConditionalWorker(c.ResolveNamed<IWorker>("Win_Lines_Animation_Worker"),
                            c.Resolve<IConditionProvider>(), "PlayWinLinesOnRestoreCondition")),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("Extra_Free_Spins_Counter_Worker"), 
                        c.Resolve<IConditionProvider>(), "IS_FREE_SPIN_RETRIGGER"),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("Stop_Background_Sound_Worker"), 
                        c.Resolve<IConditionProvider>(), "IS_NOT_FREE_SPIN_MODE"),
                    c.Resolve<FooterToIdleSpinWorker>()
                ))
                .Named<IWorker>("Process_Wheel_Win")
                .InstancePerLifetimeScope();
            
            // "Process_Wheel_Bonus" is the wheel game worker resolved by name inside the
            // "Process_Wheel_Win" chain above.
            builder.RegisterType<Slot370WheelGameProcessWorker>()
                .Named<IWorker>("Process_Wheel_Bonus")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370ImmediatelyStopWorker>()
                .Named<IWorker>("Immediately_Stop")
                .InstancePerLifetimeScope();
            
            // ForKeyed supplies the ISlotActionProvider registered under the REGULAR key,
            // Slot370RegularStopActionProvider, to this stop worker.
            builder.RegisterType<Slot370SlotStopWorker>()
                .Named<IWorker>("SLOT_STOP_WORKER")
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.REGULAR))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370FlyWorker>()
                .Named<IWorker>("FLY_WORKER")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370InitSlotWorker>()
                .Named<IWorker>("SLOT_INIT_WORKER")
                .InstancePerLifetimeScope();
            
            builder.Register(c =>
                    new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("SLOT_INIT_WORKER")
                    ))
                .Named<IWorker>("INIT_TO_IDLE")
                .InstancePerLifetimeScope();
            
            // SLOT_STOP_REGULAR and SLOT_STOP_FS are built from the same two children but are
            // separate registrations. Each is its own composite, while the inner stop and fly
            // workers are per-scope and therefore shared by both.
            builder.Register(c =>
                    new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("SLOT_STOP_WORKER"),
                        c.ResolveNamed<IWorker>("FLY_WORKER")
                    ))
                .Named<IWorker>("SLOT_STOP_REGULAR")
                .InstancePerLifetimeScope();

            builder.Register(c =>
                    new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("SLOT_STOP_WORKER"),
                        c.ResolveNamed<IWorker>("FLY_WORKER")
                    ))
                .Named<IWorker>("SLOT_STOP_FS")
                .InstancePerLifetimeScope();
            
            // End of free spins sets the footer busy, then shows the end popup and switches the
            // background to the base game in parallel. It then runs the end-free-spins worker,
            // sets the footer busy again, plays the extra win only when "IsExtraWin" holds, and
            // sets the footer back to idle.
            builder.Register(c =>
                    new CompositeSeriesWorker(
                        c.Resolve<FooterToBusySpinWorker>(),
                        new CompositeParallelWorker(
                            c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                            c.ResolveNamed<IWorker>("Change_Background_To_BaseGame_Worker")),
                        c.ResolveNamed<IWorker>("END_FREE_SPINS_WORKER"),
                        c.Resolve<FooterToBusySpinWorker>(),
                        new SingleConditionalWorker(c.ResolveNamed<IWorker>("ExtraWin"),
                            c.Resolve<IConditionProvider>(), "IsExtraWin"),
                        c.Resolve<FooterToIdleSpinWorker>()
                    ))
                .Named<IWorker>("COMPOSITE_END_FREE_SPINS_WORKER")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370EndFreeSpinsWorker>()
                .Named<IWorker>("END_FREE_SPINS_WORKER")
                .InstancePerLifetimeScope();
            
            // Free-spin recovery first updates the progress wheel state and then shows the
            // indicator, in that order.
            builder.Register(c =>
                    new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Free_Spins_Recover_Progress_Wheel_Update_Worker"),
                        c.ResolveNamed<IWorker>("Indicator_Show")
                    ))
                .Named<IWorker>("FREE_SPINS_RECOVERY_WORKER")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370FreeSpinsRecoveryWorker>()
                .Named<IWorker>("Free_Spins_Recover_Progress_Wheel_Update_Worker")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot370UpdateFooterWinWorker>()
                .Named<IWorker>("UpdateFooterWinWorker")
                .InstancePerLifetimeScope();
            
            // Registered only as its own type with no name, so it is reached by concrete type
            // rather than through the named IWorker lookups.
            builder.RegisterType<Slot370ResetFooterWorker>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370WinLinesWorker>()
                .Named<IWorker>("Win_Lines_Animation_Worker")
                .InstancePerLifetimeScope();
            
            // Receives the same "RegularSounds" sound model as the action providers.
            builder.RegisterType<Slot370StopBackgroundSoundWorker>()
                .Named<IWorker>("Stop_Background_Sound_Worker")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370ChangeBackgroundToBaseGameWorker>()
                .Named<IWorker>("Change_Background_To_BaseGame_Worker")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370ChangeBackgroundToFreeSpinsWorker>()
                .Named<IWorker>("Change_Background_To_Free_Spin_Worker")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370ExtraFsCounterWorker>()
                .Named<IWorker>("Extra_Free_Spins_Counter_Worker")
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Virtual so a derived module can register a different FooterComponent. The footer type is
        /// a generic composition of the state-machine-with-text footer over the
        /// total-win-without-lines footer.
        /// </summary>
        protected virtual void RegisterFooter(ContainerBuilder builder)
        {
           builder.RegisterType<Slot370FooterWithGameStateMachineWithText<Slot370FooterWithTotalWinWithoutLines>>()
                 .As<FooterComponent>()
                 .InstancePerLifetimeScope();
        }

        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // The draw-order component gets the priority icon ids from the resolved
            // Slot370IconsConfig at construction, so a later change to the config is not seen by
            // an instance already built.
            builder.Register(c => 
                new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot370IconsConfig>().PriorityIconIds))
                .InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            // The anticipation pieces share one instance per scope. The calculator is the
            // one-per-reel implementation.
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot370AnticipationProvider>()
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<OnePerReelCalculator>()
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();

            // The ResolvedParameter matches any constructor parameter of type IList<int> and fills
            // it with a new one-item list holding the first scatter id. For example, scatter ids
            // {12, 13} give {12}. First() throws if ScatterIcons is empty.
            builder.RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter((p, _) => p.ParameterType == typeof(IList<int>),
                    (_, c) => new List<int> { c.Resolve<Slot370IconsConfig>().ScatterIcons.First() }))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            // The anticipator factory from the Slot354 namespace receives the same one-item
            // scatter list through an identical parameter match.
            builder
                .RegisterType<Slot354AnticipatorFactory>()
                .WithParameter(new ResolvedParameter((p, _) => p.ParameterType == typeof(IList<int>),
                    (_, c) => new List<int> { c.Resolve<Slot370IconsConfig>().ScatterIcons.First() }))
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }
        
        private void RegisterSounds(ContainerBuilder builder)
        {
            // The Maas random-sounds variant is served wherever RandomSlotSoundsComponent is
            // requested.
            builder.RegisterType<MaasRandomSlotSoundsComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ConditionalWelcomeSoundComponent>()
                .InstancePerLifetimeScope();
        }

        private void RegisterDecorators(ContainerBuilder builder)
        {
            // RegisterDecorator wraps each ISpinRequestor<SpinResponse> resolution in a
            // MultiEngineDecoratorSpinRequestor, which receives the undecorated requestor as its
            // inner instance.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            // Union removes duplicates and keeps the first-seen order, so scatter ids come first.
            // Scatter {10}, regular {1, 2, 10} and wild {11} give {10, 1, 2, 11}. The three
            // strings are passed by position as animation names.
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<Slot370IconsConfig>().ScatterIcons
                        .Union(c.Resolve<Slot370IconsConfig>().RegularIcons)
                        .Union(c.Resolve<Slot370IconsConfig>().WildIcons)
                        .ToList(),
                    "anim", "anticipation", "transition"))
                .InstancePerLifetimeScope();
            
            // The arguments go to the constructor by position: false, 0, a five-element int array
            // and a one-item array with the first scatter id. Exposing the component as both
            // ILandingAnimator and BaseLandingAnimationComponent in one registration makes both
            // services return the same per-scope instance.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(
                    false,
                    0,
                    new[] {0, 1, 1, 1, 0},
                    new [] { c.Resolve<Slot370IconsConfig>().ScatterIcons.First()}))
                .As<ILandingAnimator>()
                .As<BaseLandingAnimationComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Slot370MainConfig is loaded through ISlotConfigManager for the id held in
        /// ICurrentSlotIdStorage, once per scope. The icons, anticipation and wheel configs below
        /// are projected from that loaded object, so each needs the main config to load first.
        /// </summary>
        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot370ParamsConfig>()
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                .LoadCustomConfig<Slot370MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // Exposed only as IGraphicsSlotParams. OnActivated calls PostConstruction once after
            // Autofac creates the instance and before the instance is handed to the first
            // requester.
            builder.RegisterType<Slot370SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h => { h.Instance.PostConstruction(); });

            // A lambda registration is keyed by the lambda's static return type, so each projected
            // config is resolved by its property's declared type.
            builder.Register(c => c.Resolve<Slot370MainConfig>().Icons)
                .InstancePerLifetimeScope();
                
            builder.Register(c => c.Resolve<Slot370MainConfig>().AnticipationConfig)
                .InstancePerLifetimeScope();

            // These two registrations reach one level deeper into AnticipationConfig. They resolve
            // the main config again, which within the same scope is the same cached instance.
            builder.Register(c => c.Resolve<Slot370MainConfig>().AnticipationConfig.AnticipationCalculatorConfig)
                .InstancePerLifetimeScope();
                
            builder.Register(c => c.Resolve<Slot370MainConfig>().AnticipationConfig.AnticipationConfiguration)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot370MainConfig>().WheelConfig)
                .InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // SingleInstance resolves IMultiReelEngine once, at the first request for IUpdatable,
            // and reuses that object for the whole container.
            builder.Register(c => c.Resolve<IMultiReelEngine>())
                .As<IUpdatable>()
                .SingleInstance();
            
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<MultiEngineReelEngineComponent>()
                .InstancePerLifetimeScope();
            
            // Built with a parameterless constructor, so the container injects nothing into
            // Slot370ReelEngineComponent. It is exposed only as ReelEngineComponentBase.
            builder.Register(c => new Slot370ReelEngineComponent())
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the Maas provider registrar and the start-game, spin and free-spin route and
        /// response providers. The providers are concrete per-scope types, while the request DTO
        /// configuration is a single instance shared across all scopes.
        /// </summary>
        private void RegisterProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot370MaasProviderRegistrar>()
                .As<IProviderRegistrar>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370MaasRequestDtoConfiguration>()
                .As<TelmeRia.Shared.Maas.Request.DtoConfiguration.IMaasRequestDtoConfiguration>()
                .SingleInstance();
            
            builder.RegisterType<Slot370StartGameRouteProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370StartGameResponseProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370MaasSpinResponseProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370MaasSpinRouteProvider>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot370MaasFreeSpinRouteProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
