/*
 * Registers one slot game's services in an Autofac container. It runs the base multi-engine
 * registrations first, then adds shared modules (start popup, MaaS, paytable, state machine, free
 * spins, fake reels, jackpots). After that it calls helper methods that group the game's own
 * components by area. String names from the two nested classes connect the pieces: action
 * providers are registered under a name, SlotActionWorker registrations look them up by that name,
 * composite workers bundle named workers in a fixed order, and each WorkerTransitionController
 * ties one worker to a pair of state names. Most lambda registrations resolve their dependencies
 * only when the component is first resolved, so a worker can be registered after the lambda that
 * uses it.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Common;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Paytable;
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
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine.Maas;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.StagesBase;
using System.Linq;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot354.Anticipation;
using TelmeRia.Slot.Slot.Slot361.ActionProviders;
using TelmeRia.Slot.Slot.Slot361.Anticipation;
using TelmeRia.Slot.Slot.Slot361.CashIcons;
using TelmeRia.Slot.Slot.Slot361.Conditions;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot361.Landing;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using TelmeRia.Slot.Slot.Slot361.Precog;
using TelmeRia.Slot.Slot.Slot361.Providers;
using TelmeRia.Slot.Slot.Slot361.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Providers.Spin;
using TelmeRia.Slot.Slot.Slot361.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot361.ReelEngine;
using TelmeRia.Slot.Slot.Slot361.Workers;
using TelmeRia.Slot.Slot.Slot256.WinLines;
using TelmeRia.Slot.Slot.Slot361.Api.ApiService;
using TelmeRia.Slot.Slot.Slot361.GoodFortune;
using TelmeRia.Slot.Slot.Slot361.Jackpot;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot361.IconAnimations;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Progression;
using SlotActionWorker = TelmeRia.Slot.Actions.SlotActionWorker;

namespace TelmeRia.Slot.Slot.Slot361.Module
{
    /// <summary>
    /// Autofac module for the Slot361 game. It adds this game's components on top of the
    /// multi-engine base module it derives from.
    /// </summary>
    public class Slot361MaasBuilderModule : MultiEngineComponentsBuilderModule
    {

        /// <summary>
        /// Builds the full registration set by calling base.Load, then adding modules and plain
        /// type registrations, then calling the grouped helper methods in sequence.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs the base module's registrations before any of this game's own registrations are
            // added.
            base.Load(builder);
            // The start popup module is given the slot-machine closing structure type, which
            // selects how the start popup closes.
            builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.SlotMachine));
            // A validator from another slot game is reused here as the start popup validator, with
            // one instance per lifetime scope.
            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
            // Adds the common MaaS slot registrations, then this game's own MaaS module,
            // referenced by its full name.
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<TelmeRia.Slot.Slot.Slot361.Module.Slot361MaasModule>();
            builder.RegisterModule<PaytableModule>();
            // Registered without a lifetime, so Autofac creates a new controller on each resolve;
            // ExternallyOwned means the container never disposes these instances.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>().ExternallyOwned();
            // Core game components registered as themselves, one instance per lifetime scope, so
            // every consumer in a scope shares the same object.
            builder.RegisterType<Slot361ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361ReelEngineHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361ScatterIconsValueProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361ProgressionComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361AllJackpotsProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361FooterController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361WinAccumulationComponent>().InstancePerLifetimeScope();
            // This game's state machine, free spins and fake reels come from separate modules.
            builder.RegisterModule<Slot361StateMachineModule>();
            builder.RegisterModule<Slot361FreeSpinsModule>();
            builder.RegisterModule<Slot361FakeReelsModule>();
            // The helpers below fill the container by area. Their order matters only where two
            // registrations expose the same service, because Autofac's default for a single
            // resolve is the last registration made.
            RegisterSocialJackpotModule(builder);
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterReelEngine(builder);
            RegisterCashIcons(builder);
            RegisterLandingAnimators(builder);
            RegisterDecorators(builder);
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            RegisterSounds(builder);
            RegisterWinLines(builder);
            RegisterActionProviders(builder);
            RegisterWorkers(builder);
            RegisterTransitions(builder);
            // General runtime components follow. A layout-based centering component and a
            // multi-engine icon model stand in for their base types.
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            // Anyone who asks for SlotCenteringComponent in this scope gets the layout version.
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // Replaces the default icon model with the multi-engine variant, exposed under the
            // DefaultIconModelComponent type.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361KnightFrameComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361CoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361BackgroundController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361AnimationAggregatorController>().InstancePerLifetimeScope();
            // The controller factory is typed on the footer highlight controller. The controller
            // itself is also registered on the next line as its own service, one per scope.
            builder.RegisterType<SlotControllerFactory<Slot361FooterHighlightController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361FooterHighlightController>().InstancePerLifetimeScope();
            // Built by a lambda so the anticipation processor receives the spin-model response
            // provider, the anticipation data provider and the concrete nudge processor. The nudge
            // processor can be resolved by concrete type because it is registered AsSelf.
            builder.Register(c => new Slot361AnticipationProcessor(c.Resolve<IResponseProvider<Slot361MaasSpinModel>>(), c
                .Resolve<Slot361AnticipationDataProvider>(), c.Resolve<Slot361NudgeProcessor>()))
                .InstancePerLifetimeScope();            
            builder.RegisterType<Slot361AnticipationDataProvider>().InstancePerLifetimeScope();
            // The nudge processor gets an explicit array of exactly the wild and scatter
            // processors. It is itself registered as ISlot361AnticipationActionProcessor, so
            // building it from every registered processor would include itself and create a
            // circular dependency.
            builder.Register(c => new Slot361NudgeProcessor(new ISlot361AnticipationActionProcessor[]
                {
                    c.Resolve<Slot361WildNudgeProcessor>(), c.Resolve<Slot361ScatterNudgeProcessor>()
                }))
                .As<ISlot361AnticipationActionProcessor>().AsSelf().InstancePerLifetimeScope();
            // The wild and scatter nudge processors are registered both under the interface and
            // AsSelf. AsSelf is what lets the nudge processor lambda resolve them by concrete
            // type.
            builder.RegisterType<Slot361WildNudgeProcessor>().As<ISlot361AnticipationActionProcessor>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot361ScatterNudgeProcessor>().As<ISlot361AnticipationActionProcessor>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot361NudgeController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361PrecogController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361WildAnticipationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361WildAnticipationInitComponent>().InstancePerLifetimeScope();
            // This fast spin condition provider is the one passed to the good fortune component
            // and to the parametric landing animation further down.
            builder.RegisterType<Slot361FastSpinConditionProvider>().As<ISlotFastSpinConditionProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Virtual so a derived module can register a different jackpot module or jackpot name.
        /// </summary>
        protected virtual void RegisterSocialJackpotModule(ContainerBuilder builder)
        {
            // The jackpot module is created with a fixed jackpot identifier string.
            builder.RegisterModule(new global::TelmeRia.Slot.Slot.Slot361.Jackpot.Slot361JackpotsModule("Slot361MegaJackpot"));
        }
        
        /// <summary>
        /// Registers the win-line action providers and gives each one the sound model registered
        /// under "RegularSounds".
        /// </summary>
        private void RegisterWinLines(ContainerBuilder builder)
        {
            // Both providers are registered under the same ISlotActionProvider<WinLineActionType>
            // service. Resolving a collection of that service returns both, while a single resolve
            // returns the last one registered.
            builder.RegisterType<Slot361RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>(
                    "RegularSounds"));
            builder.RegisterType<Slot256ScatterWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>(
                    "RegularSounds"));
        }

        /// <summary>
        /// Registers the start, good fortune and stop action providers under the names that the
        /// workers later use to look them up.
        /// </summary>
        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // The start provider gets the "RegularSounds" sound model. Its name must match exactly
            // the name SlotStartWorker passes to ForNamed.
            builder.RegisterType<Slot361RegularSlotStartActionProvider>().Named<ISlotActionProvider>(
                    ActionProviders.RegularSlotStartActionProvider)
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>(
                    "RegularSounds"));
     
            // Built by hand so the good fortune component receives fixed numeric arguments, 50 and
            // 11, next to its resolved services. Because this is one registration exposed AsSelf
            // and under a name, both lookups share one instance per scope.
            builder.Register(c => new Slot361GoodFortuneComponent(c.Resolve<IStageHolder>(),
                    c.Resolve<IResponseProvider<Slot361MaasSpinModel>>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<GameFeatureManager>(), c.Resolve<Slot361PrecogController>(),
                    50,
                    11,
                    c.Resolve<ISlotFastSpinConditionProvider>())).AsSelf().Named<ISlotActionProvider>
                    (ActionProviders.RegularSlotGoodFortuneProvider)
                .InstancePerLifetimeScope();
            // The stop provider is reachable in two ways: by name, for SlotStopWorker, and by the
            // key SpinType.Regular. It also receives the "RegularSounds" sound model.
            builder.RegisterType<Slot361RegularSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.RegularSlotStopActionProvider).Keyed<ISlotActionProvider>(SpinType.Regular)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>(
                    "RegularSounds"));
        }

        /// <summary>
        /// Registers the individual workers and then the composite workers built from them.
        /// Composite lambdas resolve their parts only when a composite is first requested.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The same SlotActionWorker class is registered three times under different names.
            // Each copy receives a different named action provider, so start, good fortune and
            // stop behaviour depends entirely on the provider passed in.
            builder.RegisterType<SlotActionWorker>().Named<IWorker>(Workers.SlotStartWorker).InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(
                    ActionProviders.RegularSlotStartActionProvider));
            builder.RegisterType<SlotActionWorker>().Named<IWorker>(Workers.SlotGoodFortuneWorker).InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(
                    ActionProviders.RegularSlotGoodFortuneProvider));
            // The anticipation, win-lines, footer, nudging and delay workers are this game's own
            // worker types, each registered under its worker name.
            builder.RegisterType<Slot361AnticipationWorker>().Named<IWorker>(Workers.SlotAnticipationWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotActionWorker>().Named<IWorker>(Workers.SlotStopWorker).InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(
                    ActionProviders.RegularSlotStopActionProvider));
            builder.RegisterType<Slot361WinLinesWorker>().Named<IWorker>(Workers.WinLinesAnimationWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot361UpdateFooterWorker>().Named<IWorker>(Workers.UpdateFooterWorker)
                .InstancePerLifetimeScope();
            // The progression worker is registered only as itself, because the scatter composite
            // below resolves it by concrete type.
            builder.RegisterType<Slot361ProgressionWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361NudgingWorker>().Named<IWorker>(Workers.NudgingWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<FooterToBusySpinWorker>().Named<IWorker>(Workers.BusySpinWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot361DelayExtraWinWorker>().Named<IWorker>(Workers.DelayExtraWinWorker)
                .InstancePerLifetimeScope();

            // Worker sequence run before an extra win. The unlock spin worker comes last and is
            // wrapped in a SingleConditionalWorker together with the condition provider and the
            // "IsNoScatterOrExtraWin" condition name.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.ResolveNamed<IWorker>(Workers.DelayExtraWinWorker),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>(Workers.UnlockSpinWorker),
                        c.Resolve<IConditionProvider>(), "IsNoScatterOrExtraWin")
                }))
                .Named<IWorker>(Workers.BeforeExtraWinCompositeWorker).InstancePerLifetimeScope();
            // Worker sequence used by the AnimateScatters state: nudging and then progression,
            // followed by the same conditional unlock step as the extra-win sequence.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.ResolveNamed<IWorker>(Workers.NudgingWorker),
                    c.Resolve<Slot361ProgressionWorker>(),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>(Workers.UnlockSpinWorker),
                        c.Resolve<IConditionProvider>(), "IsNoScatterOrExtraWin")
                }))
                .Named<IWorker>(Workers.AnimateScattersCompositeWorker).InstancePerLifetimeScope();
            // Series composite that holds only the win-lines animation worker. Several transitions
            // out of AnimateScatters and Stop share it through its name.
            builder.Register(c => new CompositeSeriesWorker(new IWorker[]
                {
                    c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker)
                }))
                .Named<IWorker>(Workers.WinLinesCompositeWorker).InstancePerLifetimeScope();
            // Stop sequence for regular and free spins: good fortune, then anticipation, then the
            // stop worker, in that order.
            builder.Register(c => new CompositeSeriesWorker(new IWorker[]
                {
                    c.ResolveNamed<IWorker>(Workers.SlotGoodFortuneWorker),
                    c.ResolveNamed<IWorker>(Workers.SlotAnticipationWorker),
                    c.ResolveNamed<IWorker>(Workers.SlotStopWorker)
                }))
                .Named<IWorker>(Workers.SlotStopCompositeWorker);
            // Same as the regular stop series, except that the busy-spin footer worker is placed
            // before the stop worker. It is used for the scatter variant of MakeRequest to Stop.
            builder.Register(c => new CompositeSeriesWorker(new IWorker[]
                {
                    c.ResolveNamed<IWorker>(Workers.SlotGoodFortuneWorker),
                    c.ResolveNamed<IWorker>(Workers.SlotAnticipationWorker),
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.ResolveNamed<IWorker>(Workers.SlotStopWorker)
                }))
                .Named<IWorker>(Workers.SlotStopScatterCompositeWorker);
        }

        /// <summary>
        /// Names for the action-provider registrations. Each constant comes from nameof, so its
        /// value equals its identifier; for example, RegularSlotStopActionProvider holds
        /// "RegularSlotStopActionProvider".
        /// </summary>
        private class ActionProviders
        {
            /// <summary>
            /// Named registrations and ForNamed lookups must use the same string, otherwise
            /// resolution fails with no matching component.
            /// </summary>
            public const string RegularSlotStopActionProvider = nameof(RegularSlotStopActionProvider);
            public const string RegularSlotStartActionProvider = nameof(RegularSlotStartActionProvider);
            public const string RegularSlotGoodFortuneProvider = nameof(RegularSlotGoodFortuneProvider);
        }

        /// <summary>
        /// Worker registration names, also built with nameof. Composite workers and transition
        /// controllers find their workers through these names.
        /// </summary>
        private static class Workers
        {
            public static string SlotStopWorker = nameof(SlotStopWorker);
            public static string SlotStartWorker = nameof(SlotStartWorker);
            public static string SlotGoodFortuneWorker = nameof(SlotGoodFortuneWorker);
            public static string WinLinesAnimationWorker = nameof(WinLinesAnimationWorker);
            public static string BusySpinWorker = nameof(BusySpinWorker);
            public static string UnlockSpinWorker = nameof(UnlockSpinWorker);
            public static string UpdateFooterWorker = nameof(UpdateFooterWorker);
            public static string DelayExtraWinWorker = nameof(DelayExtraWinWorker);
            public static string NudgingWorker = nameof(NudgingWorker);
            public static string SlotAnticipationWorker = nameof(SlotAnticipationWorker);
            public static string BeforeExtraWinCompositeWorker = nameof(BeforeExtraWinCompositeWorker);
            public static string AnimateScattersCompositeWorker = nameof(AnimateScattersCompositeWorker);
            public static string SlotStopCompositeWorker = nameof(SlotStopCompositeWorker);
            public static string SlotStopScatterCompositeWorker = nameof(SlotStopScatterCompositeWorker);
            public static string WinLinesCompositeWorker = nameof(WinLinesCompositeWorker);
        }

        /// <summary>
        /// Connects workers to state machine transitions. Each WorkerTransitionController
        /// registration is a separate component under ITransitionController and is built from a
        /// named worker plus a TransitionIndex made from a transition type and a source/target
        /// state pair.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            // Moving from EndOfFreeSpins to ExtraWin runs only the busy-spin footer worker.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BusySpinWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<EndOfFreeSpinExtraWinTransition<SpinResponse>>("EndOfFreeSpins",
                        "ExtraWin"))).As<ITransitionController>()
                .InstancePerLifetimeScope();
            // Moving from AnimateScatters to ExtraWin runs the composite that ends with the
            // conditional unlock step.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeforeExtraWinCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<StopToExtraWin<SpinResponse>>("AnimateScatters",
                        "ExtraWin"))).As<ITransitionController>()
                .InstancePerLifetimeScope();
            // Idle to MakeRequest runs the start worker. The same worker is reused further down
            // for FreeSpin to MakeRequest.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStartWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // Three registrations share the MakeRequest/Stop state pair: regular spin, scatter and
            // free spin. Only the transition type given to FromType tells them apart, and each
            // gets its own stop composite.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStopCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest",
                        "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // On the scatter variant, the footer switches to busy between anticipation and the
            // stop worker.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStopScatterCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest",
                        "Stop"))).As<ITransitionController>()
                .InstancePerLifetimeScope();

            // RegularSpin to Idle uses the plain win-lines animation worker directly, not the
            // composite.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesAnimationWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .As<ITransitionController>().InstancePerLifetimeScope();
            // AnimateScatters to FreeSpin and AnimateScatters to EndOfFreeSpins both run the
            // win-lines composite first.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<StopToFreeSpin<SpinResponse>>("AnimateScatters",
                        "FreeSpin")))                
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<StopToEndFreeSpin<SpinResponse>>("AnimateScatters",
                        "EndOfFreeSpins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            
            // Stop to Scatter also runs the win-lines composite.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // The AnimateScatters state gets a state controller rather than a transition
            // controller. It is given the state name as a string and runs the scatter composite
            // worker.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(TypedParameter.From<string>("AnimateScatters"))
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.AnimateScattersCompositeWorker))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
            
            // The unlock spin worker is registered here, even though the composites in
            // RegisterWorkers refer to it. This works because those lambdas resolve it only when
            // they run.
            builder.RegisterType<FooterToIdleSpinWorker>().Named<IWorker>(Workers.UnlockSpinWorker)
                .InstancePerLifetimeScope();            
            // ExtraWin to Idle runs the unlock spin worker.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.UnlockSpinWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<EndFreeSpinToIdle<SpinResponse>>("ExtraWin",
                        "Idle")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // FreeSpin to MakeRequest reuses the regular start worker and its start action
            // provider.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStartWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The free-spin MakeRequest to Stop transition uses the regular stop composite, not
            // the scatter one.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStopCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex
                    .FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest",
                        "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Virtual so a derived module can substitute its own footer components.
        /// </summary>
        protected virtual void RegisterFooter(ContainerBuilder builder)
        {
            // The generic footer type is built from the total-win footer variant and exposed as
            // FooterComponent.
            builder.RegisterType<DefaultFooterWithGameStateMachineWithText<DefaultFooterWithTotalWinWithoutLinesWithText>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            // This game's footer event sender is registered in place of the base
            // FooterEventSenderComponent type.
            builder.RegisterType<Slot361FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Sets the icon draw order from the icon config.
        /// </summary>
        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // The draw-order component is built with the PriorityIconIds list from
            // Slot361IconsConfig, so its order follows that config.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot361IconsConfig>().PriorityIconIds)).InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();                                   
            builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();            
            builder.RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot361IconsConfig>().ScatterIcons))
                .As<IAnticipationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354AnticipatorFactory>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot361IconsConfig>().ScatterIcons))
                .As<IReelAnticipatorFactory>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Sound components are built with fixed sound names.
        /// </summary>
        private void RegisterSounds(ContainerBuilder builder)
        {
            // The welcome sound component gets the condition provider, the scene provider and the
            // sound name "welcom_sound", spelled exactly as the code has it.
            builder.Register(c => new ConditionalWelcomeSoundComponent(c.Resolve<IConditionProvider>(),
                c.Resolve<ISlotSceneProvider>(), "welcom_sound")).InstancePerLifetimeScope();
            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // The auto-spin sound component gets the slot state listener and two sound names:
            // "free_spins_bg" and "reels_spin_1".
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg",
                "reels_spin_1")).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Sets up the spin requestor chain: the MaaS requestor is wrapped by a multi-engine
        /// decorator.
        /// </summary>
        private void RegisterDecorators(ContainerBuilder builder)
        {
            // The inner MaaS requestor is registered only as itself. Because it does not register
            // as ISpinRequestor, the decorator can resolve it without resolving itself.
            builder.RegisterType<MaasSpinRequestor>().InstancePerLifetimeScope();
            // The decorator is the ISpinRequestor<SpinResponse> that consumers get. It is given
            // the inner requestor, the multi-engine response holder, the reel mapping, the reel
            // engine, the slot params, the spin response provider and the AnimEngine value from
            // the params config.
            builder.Register(c => new MultiEngineDecoratorSpinRequestor(c.Resolve<MaasSpinRequestor>(),
                c.Resolve<IMultiEngineResponseHolder>(),
                c.Resolve<IMultiEngineReelMapping>(), c.Resolve<IMultiReelEngine>(), c.Resolve<IMultiEngineSlotParams>(), c.Resolve<IResponseProvider<SpinResponse>>(), c.Resolve<Slot361ParamsConfig>().AnimEngine)).As<ISpinRequestor<SpinResponse>>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers cash icons and the paytable provider.
        /// </summary>
        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot361CashIconController>().As<ICashIconsController<Slot361CashIconItem>>().InstancePerLifetimeScope();
            // The cash icons component receives the cash icon controller and the scatter icon list
            // from the icon config.
            builder.Register(c => new Slot361CashIconsComponent(c.Resolve<ICashIconsController<Slot361CashIconItem>>(),
                c.Resolve<Slot361IconsConfig>().ScatterIcons)).InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasPayTableProvider>().As<ISlot336MaasPayTableProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the scatter and jackpot animation controllers, a shared cancellation token
        /// holder and the landing animation components. All are one per scope, so the parametric
        /// landing component and anyone else resolving the token holder share the same instance.
        /// </summary>
        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            builder.RegisterType<Slot361AnimationController>().InstancePerLifetimeScope();            
            builder.RegisterType<Slot361ScatterAnimController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361JackpotsAnimController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361CancellationToken>().InstancePerLifetimeScope();
            // Icon IDs come from joining the scatter, jackpot, regular and wild lists with Union.
            // Duplicates are dropped and first-seen order is kept; for example, scatter {10},
            // jackpot {11,12}, regular {1,2} and wild {2} give {10,11,12,1,2}. The component also
            // gets "default" and four animation names.
            builder.Register(c => new LandedIconComponent(
                new List<int>().Union(c.Resolve<Slot361IconsConfig>().ScatterIcons)
                    .Union(c.Resolve<Slot361IconsConfig>().JackpotIcons)
                    .Union(c.Resolve<Slot361IconsConfig>().RegularIcons)
                    .Union(c.Resolve<Slot361IconsConfig>().WildIcons).ToList(),
                "default",
                new []{"anim", "anticipation", "unlock", "loop_unlocked" })).InstancePerLifetimeScope();
            // The parametric landing animator receives the regular engine indexes, fixed values
            // true and 1, the animation controllers, the token holder and the fast spin provider.
            // It also gets a five-element array of ones and the scatter and jackpot IDs combined
            // with Union, so duplicates are removed.
            builder.Register(c => new Slot361ParametricLandingAnimationComponent(
                    c.Resolve<Slot361ParamsConfig>().RegularEnginesIndexes,
                    true,
                    1,
                    c.Resolve<Slot361ScatterAnimController>(),
                    c.Resolve<Slot361JackpotsAnimController>(),
                    c.Resolve<Slot361CancellationToken>(),
                    c.Resolve<ISlotFastSpinConditionProvider>(),
                    new[] { 1, 1, 1, 1, 1 },
                    c.Resolve<Slot361IconsConfig>().ScatterIcons
                        .Union(c.Resolve<Slot361IconsConfig>().JackpotIcons).ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            // The composite landing animator is registered as itself, one per scope.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Loads this game's configuration and exposes each of its sections as a separate service.
        /// </summary>
        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot361ParamsConfig>().InstancePerLifetimeScope();
            // The main config is loaded by the config manager for the current slot ID. As one
            // instance per scope, it is loaded once and then shared by every section registration
            // below.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot361MainConfig>(
                    c.Resolve<ICurrentSlotIdStorage>()
                        .CurrentSlotId))
                .InstancePerLifetimeScope();
            // OnActivated calls PostConstruction on each new slot params instance before it is
            // handed to consumers.
            builder.RegisterType<Slot361SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());
            // Each section lambda reads a property from the shared main config, so section
            // services are the objects held by that config. The anticipation sections are read
            // from nested properties.
            builder.Register(c => c.Resolve<Slot361MainConfig>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot361MainConfig>().FakeReelsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot361MainConfig>().JackpotConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot361MainConfig>().AnticipationConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot361MainConfig>().AnticipationConfig.AnticipationCalculatorConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot361MainConfig>().AnticipationConfig.AnticipationConfiguration).As<IAnticipationConfig>().InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Registers the reel engine pieces and the MaaS animated multi-reel engine.
        /// </summary>
        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // Makes the reel engine available wherever IUpdatable is requested. SingleInstance
            // means the lambda runs once for the container's lifetime.
            builder.Register(context => context.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();               
            builder.RegisterType<Slot361ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // The line renderer receives the string "lines_holder" as a typed constructor
            // parameter and is exposed as LineRendererComponent.
            builder.RegisterType<MultiEngineSingleCustomHolderLineRendererComponent>()
                .WithParameter(TypedParameter.From("lines_holder"))
                .As<LineRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361EngineOrderBuilder>().AsSelf().InstancePerLifetimeScope();
            
            // A single per-scope instance serves both as itself and as IAnimMultiReelEngine. It is
            // given the reel engine, the spin response provider, the response holder and the
            // AnimEngine value from the params config.
            builder.Register(c => new MaasAnimMultiReelEngineComponent(
                c.Resolve<IMultiReelEngine>(),
                c.Resolve<IResponseProvider<SpinResponse>>(),
                c.Resolve<IMultiEngineResponseHolder>(),
                c.Resolve<Slot361ParamsConfig>().AnimEngine)).AsSelf().As<IAnimMultiReelEngine>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the route and response providers for start game, spin and free spin, along
        /// with the provider registrar.
        /// </summary>
        private void RegisterProviders(ContainerBuilder builder)
        {
            // The registrar is exposed as IProviderRegistrar. The route and response providers
            // after it are registered only as themselves.
            builder.RegisterType<Slot361MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361MaasSpinResponseProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot361MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            // The MaaS request DTO configuration is a single instance shared across the whole
            // container, not created per scope.
            builder.RegisterType<Slot361MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
        }
    }
}
