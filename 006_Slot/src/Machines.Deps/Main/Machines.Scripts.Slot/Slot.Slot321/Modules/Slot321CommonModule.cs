/*
 * Wires the Slot321 game into the Autofac container. Load runs a fixed series of registration
 * methods, and each one binds one feature's components, workers and controllers. Most services are
 * InstancePerLifetimeScope, so every consumer in one scope shares a single instance. That is how
 * the one footer disabler worker ends up inside several composite sequences. Named workers are
 * chained into CompositeSequenceWorker sequences and handed to WorkerTransitionController or
 * WorkerStateMachineController registrations, which tie them to named states or transitions of the
 * game state machine. Many constructors read icon lists and engine settings from Slot321MainConfig
 * at resolve time.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Progress.PerReel;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot321.Anticipation;
using TelmeRia.Slot.Slot.Slot321.Animations;
using TelmeRia.Slot.Slot.Slot321.BananaFalls;
using TelmeRia.Slot.Slot.Slot321.Character;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;
using TelmeRia.Slot.Slot.Slot321.Footer;
using TelmeRia.Slot.Slot.Slot321.Footer.Workers;
using TelmeRia.Slot.Slot.Slot321.ReelEngine;
using TelmeRia.Slot.Slot.Slot321.ReelHighlighter;
using TelmeRia.Slot.Slot.Slot321.Response;
using TelmeRia.Slot.Slot.Slot321.CashIcons;
using TelmeRia.Slot.Slot.Slot321.Scatters;
using TelmeRia.Slot.Slot.Slot288.Animations.Worker;
using TelmeRia.Slot.Slot.Slot321.StickyIcons;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Controller;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Icons;
using Slots.Common.StagesBase;
using Monosyne;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot321.Jackpot.Panel;
using TelmeRia.Slot.Slot.Slot321.Jackpot.Popups;
using TelmeRia.Slot.Slot.Slot321.Jackpot;
using TelmeRia.Slot.Slot.Slot321.CashFalls.Workers;
using TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator;
using TelmeRia.Slot.Slot.Slot321.Sounds;

namespace TelmeRia.Slot.Slot.Slot321.Modules
{
    /// <summary>
    /// Autofac resolves each registration lazily, so a registration may depend on a service that is
    /// added later in Load or by another module.
    /// </summary>
    public class Slot321CommonModule : Autofac.Module
    {
        /// <summary>
        /// Order matters in two places. RegisterDecorator calls are applied in the order they are
        /// made. When a service such as ITransitionController is registered several times, a single
        /// Resolve returns the last registration, while IEnumerable resolution returns all of them.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterReelEngine(builder);

            RegisterResponseModifier(builder);

            RegisterJackpots(builder);

            RegisterWinLinesAnimation(builder);

            RegisterFeatureBet(builder);

            RegisterCashIcons(builder);

            RegisterReelStopAnimations(builder);

            RegisterCharacterAnimations(builder);

            RegisterFooterController(builder);

            RegisterCashFalls(builder);

            RegisterBananaFalls(builder);

            RegisterLandingIcons(builder);

            RegisterSlotAnimations(builder);

            RegisterSlotSounds(builder);
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // The plain multi-engine reel engine is built for the engine slot given by
            // SlotConfig.EngineIndex and is registered only under its own type.
            builder.Register(c =>
                    new MultiEngineDefaultReelEngineComponent(
                        c.Resolve<Slot321MainConfig>().SlotConfig.EngineIndex))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ReelEngineOffsetCalculator>()
                .As<IRhombusReelEngineOffsetCalculator>()
                .InstancePerLifetimeScope();

            // The game's reel engine receives the rhombus offset calculator registered above, plus
            // the reels height and engine index from the same config. It is exposed only as
            // ReelEngineComponentBase, so resolving the concrete type does not yield this
            // instance.
            builder.Register(c =>
                    new Slot321ReelEngineComponent(
                        c.Resolve<Game>(),
                        c.Resolve<IMultiEngineIconRenderObjects>(),
                        c.Resolve<IMultiIconModel>(),
                        c.Resolve<IMultiReelsConfigs>(),
                        c.Resolve<IMultiEngineIconEnumerators>(),
                        c.Resolve<IRhombusReelEngineOffsetCalculator>(),
                        c.Resolve<Slot321MainConfig>().SlotConfig.ReelsHeight,
                        c.Resolve<Slot321MainConfig>().SlotConfig.EngineIndex,
                        false))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            // AsSelf and As<IRhombusReelEngine> on one registration make both service types
            // resolve to the same per-scope instance. The icon movement controller and the sticky
            // reel replacer below take it through IRhombusReelEngine.
            builder.RegisterType<RhombusReelEngineDecoratorComponent>()
                .AsSelf()
                .As<IRhombusReelEngine>()
                .InstancePerLifetimeScope();
        }

        private void RegisterResponseModifier(ContainerBuilder builder)
        {
            // This is the innermost spin requestor; the two decorators registered next wrap it.
            builder.RegisterType<MultiEngineSpinRequestor>()
                .As<ISpinRequestor<SpinResponse>>()
                .InstancePerLifetimeScope();

            // Autofac applies decorators in registration order, so the resolved requestor is
            // Slot321StickyPositionsReplacerSpinRequestor around MultiEngineDecoratorSpinRequestor
            // around MultiEngineSpinRequestor, and a call enters at the sticky replacer. Swapping
            // these two lines swaps the nesting.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterDecorator<Slot321StickyPositionsReplacerSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterType<Slot321ViewReelsController>()
                .InstancePerLifetimeScope();

            // This string must equal the name used in ForNamed below; named resolution fails on
            // any mismatch. It has the same value as Workers.StartGameIconReplacer, but it is a
            // separate literal.
            builder.RegisterType<Slot321StartGameIconReplacerWorker>()
                .Named<IWorker>("StartGameIconReplacer")
                .InstancePerLifetimeScope();

            // Attaches the icon replacer worker to the InitToIdle transition, identified by the
            // state names InitGame and Idle, so it runs as the game moves from initialization to
            // idle.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("StartGameIconReplacer"))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame",
                        "Idle")));
        }

        private void RegisterJackpots(ContainerBuilder builder)
        {
            builder.RegisterType<Slot321JackpotComponent>()
                .InstancePerLifetimeScope();

            // The ResolvedParameter matches any constructor parameter whose type is exactly
            // IList<int> and fills it with Slot321SlotConfig.JackpotIcons. A parameter declared as
            // List<int> or IEnumerable<int> would not match and would be resolved from the
            // container instead.
            builder.RegisterType<Slot321JackpotDataProviderComponent>()
                .AsSelf()
                .As<IJackpotDataProvider>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot321SlotConfig>().JackpotIcons))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321JackpotPanelBuilder>()
                .InstancePerLifetimeScope();

            // InstancePerDependency creates a fresh panel item on every resolve, while the panel
            // itself stays one per scope.
            builder.RegisterType<Slot321JackpotPanelItem>()
                .InstancePerDependency();

            builder.RegisterType<JackpotPanel<Slot321JackpotPanelItem>>()
                .As<IJackpotPanel<Slot321JackpotPanelItem>>()
                .InstancePerLifetimeScope();

            // The ExternallyOwned registrations keep the default per-dependency lifetime, so each
            // resolve creates a new controller. The container never disposes them, so cleanup
            // falls to whoever resolves them.
            builder.RegisterType<Slot321JackpotController>()
                .ExternallyOwned();

            builder.RegisterType<Slot321JackpotPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot321JackpotPanelUiController>()
                .ExternallyOwned();

            // Creates a new provider on every resolve.
            builder.RegisterType<PaytableJackpotDataProvider>()
                .InstancePerDependency();

            // Wraps the single jackpot icon list in a one-element array of lists. Because no
            // lifetime is set, each resolve builds a new provider.
            builder.Register(c => new JackpotIconsProvider(new IList<int>[] {c.Resolve<Slot321SlotConfig>().JackpotIcons}));
        }

        private void RegisterWinLinesAnimation(ContainerBuilder builder)
        {
            // Consumers asking for RegularSpinAnimationComponent receive this Slot321 scaling
            // type, which must be assignable to it.
            builder.RegisterType<Slot321MultiEngineScaleRegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // The draw order component is configured with the scatter icon ids from SlotConfig.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot321MainConfig>().SlotConfig.ScatterIcons))
                .InstancePerLifetimeScope();
        }

        private void RegisterFeatureBet(ContainerBuilder builder)
        {
            // These three providers read per-reel progress and sticky icon data from SpinResponse
            // and are registered under the interfaces the feature bet code depends on.
            builder.RegisterType<SpinResponsePerReelProgressByBetDataProvider<SpinResponse>>()
                .As<IPerReelProgressByBetDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinResponseStickyIconsByBetDataProvider<SpinResponse>>()
                .As<IStickyIconsByBetDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinResponseStickyIconsDataProvider<SpinResponse>>()
                .As<IStickyIconsDataProvider>()
                .InstancePerLifetimeScope();

            // The progressive-by-bet model, repository provider, data provider, controller, utils
            // and component are all one per scope, so they share state. The utils instance is also
            // passed explicitly to the sticky reel replacer and to the stop action provider.
            builder.RegisterType<Slot321ProgressiveByBetSlotStateModel>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ProgressiveByBetRepositoryProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ProgressiveByBetDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ProgressiveByBetController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ProgressiveByBetUtils>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ProgressiveByBetComponent>()
                .InstancePerLifetimeScope();

            // Built by hand because two constructor values, the sticky holder and the empty icon
            // id, come from StickyConfig rather than from the container. The rhombus engine and
            // the plain IReelEngine are passed side by side.
            builder.Register(c =>
                    new RhombusWrapperReelsAreaIconMovementController(
                        c.Resolve<IRhombusReelEngine>(),
                        c.Resolve<IFramePulse>(),
                        c.Resolve<IReelEngine>(),
                        c.Resolve<ISlotSceneProvider>(),
                        c.Resolve<Slot321MainConfig>().StickyConfig.Holder,
                        c.Resolve<Slot321MainConfig>().StickyConfig.EmptyIconId))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();

            // ToList and ToArray copy the configured default landing icons and sticky icons into
            // new collections when the component is first resolved in a scope.
            builder.Register(c =>
                    new StickyIconsDrawOrderComponent(
                        c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Default].ToList(),
                        c.Resolve<Slot321MainConfig>().StickyConfig.Icons.ToArray()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321StickyIconControllerFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321StickyIconCollector>()
                .InstancePerLifetimeScope();

            // Receives the rhombus engine and the progressive-by-bet utils instance shared in this
            // scope.
            builder.Register(c => new Slot321StickyIconsReelReplacer(
                    c.Resolve<IRhombusReelEngine>(),
                    c.Resolve<Slot321ProgressiveByBetUtils>()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321StickyIconsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot321CashIconsController>()
                .As<ICashIconsController>()
                .InstancePerLifetimeScope();

            // Cash icons are the sticky icons minus the jackpot icons. Except also drops
            // duplicates, so sticky icons {5, 6, 6, 7} with jackpot icons {7} give {5, 6}. If
            // every sticky icon is a jackpot icon, the list is empty.
            builder.Register(c =>
                    new CashIconsComponent(
                        c.Resolve<ICashIconsController>(),
                        c.Resolve<Slot321MainConfig>().StickyConfig.Icons
                            .Except(c.Resolve<Slot321MainConfig>().SlotConfig.JackpotIcons)
                            .ToList()))
                .InstancePerLifetimeScope();
        }

        private void RegisterReelStopAnimations(ContainerBuilder builder)
        {
            // The regular-spin stop action provider is keyed by SpinType.Regular. It resolves a
            // sound model keyed RegularSounds and two anticipation providers by name, so those
            // services must be registered under exactly these keys, or resolution fails when the
            // provider is first built.
            builder.Register(c =>
                    new Slot321SlotStopActionProvider(
                        c.Resolve<IReelEngine>(),
                        c.ResolveKeyed<Core.Sounds.IReelSoundModel>("RegularSounds"),
                        c.Resolve<Shared.Slot.Anticipation.Config.IAnticipationConfig>(),
                        c.Resolve<IResponseProvider<SpinResponse>>(),
                        c.ResolveNamed<Shared.Slot.Anticipation.IAnticipationProvider>("FreeSpinsAnticipation"),
                        c.ResolveNamed<Shared.Slot.Anticipation.IAnticipationProvider>("CashFallsAnticipation"),
                        c.Resolve<Slot321MainConfig>(),
                        c.Resolve<ISlotStateProvider>(),
                        c.Resolve<IStageHolder>(),
                        c.Resolve<Slot321FooterController>(),
                        c.Resolve<Slot321CharacterController>(),
                        c.Resolve<Slot321ProgressiveByBetUtils>(),
                        c.Resolve<Slot321ReelHighlighterController>(),
                        c.Resolve<Slot321AnticipatorHolder>()))
                .Keyed<ISlotActionProvider>(SpinType.Regular)
                .InstancePerLifetimeScope();

            // The Slot288 stop worker is reused here. ForKeyed feeds it the Slot321 regular-spin
            // provider rather than any default ISlotActionProvider.
            builder.RegisterType<Slot288SlotStopWorker>()
                .Named<IWorker>("SlotStop")
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter
                    .ForKeyed<ISlotActionProvider>(SpinType.Regular));

            // Three transition controllers bind the same per-scope SlotStop worker to the
            // MakeRequest to Stop transition, one each for regular, scatter and free spin
            // requests.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter
                    .ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>(
                        "MakeRequest",
                        "Stop")));

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter
                    .ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>(
                        "MakeRequest",
                        "Stop")));

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter
                    .ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>(
                        "MakeRequest",
                        "Stop")));
        }

        private void RegisterCharacterAnimations(ContainerBuilder builder)
        {
            builder.RegisterType<Slot321CharacterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321CharacterIdleAnimationHandler>()
                .InstancePerLifetimeScope();

            // The name comes from the Workers constants, so it always matches the ResolveNamed
            // call in the composite below.
            builder.RegisterType<Slot321CharacterAnimationsWorker>()
                .Named<IWorker>(Workers.CharacterAnimation)
                .InstancePerLifetimeScope();

            // Runs the footer disabler first, then the character animation. The disabler is the
            // same per-scope instance used by the cash fall, banana fall and scatter sequences.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(Workers.FooterDisable),
                    c.ResolveNamed<IWorker>(Workers.CharacterAnimation)))
                .Named<IWorker>(Workers.CompositeCharacterAnimation)
                .InstancePerLifetimeScope();

            // The same composite instance is attached both to the Stop state here and to the Stop
            // to FreeSpin transition below.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeCharacterAnimation))
                .WithParameter(TypedParameter.From("Stop"));

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeCharacterAnimation))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop",
                        "FreeSpin")));
        }

        private void RegisterFooterController(ContainerBuilder builder)
        {
            // Four composite sequences in this module resolve this worker by
            // Workers.FooterDisable, so renaming the constant updates all of them together.
            builder.RegisterType<Slot321FooterDisablerWorker>()
                .Named<IWorker>(Workers.FooterDisable)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321FooterEnablerWorker>()
                .Named<IWorker>(Workers.FooterEnable)
                .InstancePerLifetimeScope();

            // The footer enabler is attached to the state named FinalState; this is the only place
            // the module schedules it.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FooterEnable))
                .WithParameter(TypedParameter.From("FinalState"));
        }

        private void RegisterCashFalls(ContainerBuilder builder)
        {
            // Registered under the literal CashFalls, which the composite below resolves by the
            // same literal. The state name given to the state controller is also CashFalls, but it
            // is an unrelated string.
            builder.RegisterType<Slot321CashFallsWorker>()
                .Named<IWorker>("CashFalls")
                .InstancePerLifetimeScope();

            builder.Register(c =>
                    new CompositeSequenceWorker(
                        c.ResolveNamed<IWorker>(Workers.FooterDisable),
                        c.ResolveNamed<IWorker>("CashFalls")))
                .Named<IWorker>(Workers.CompositeCashFall)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321CashFallsProgressIndicatorController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeCashFall))
                .WithParameter(TypedParameter.From("CashFalls"));
        }

        private void RegisterBananaFalls(ContainerBuilder builder)
        {
            // The literal BananaFall names both this worker and, separately, the state its
            // composite runs in.
            builder.RegisterType<Slot321BananaFallsWorker>()
                .Named<IWorker>("BananaFall")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot321BananaFallsController>()
                .InstancePerLifetimeScope();

            builder.Register(c =>
                    new CompositeSequenceWorker(
                        c.ResolveNamed<IWorker>(Workers.FooterDisable),
                        c.ResolveNamed<IWorker>("BananaFall")))
                .Named<IWorker>(Workers.CompositeBananaFall)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeBananaFall))
                .WithParameter(TypedParameter.From("BananaFall"));
        }
        
        private void RegisterLandingIcons(ContainerBuilder builder)
        {
            // Reads the default landing icons from Slot321MainConfig.LandingIconsConfig, while the
            // animator below reads them through ILandingIconsConfig; if those sources differ, the
            // two components see different icon sets. The strings anim and anticipation are passed
            // as fixed constructor arguments.
            builder.Register(c =>
                    new LandedIconComponent(c.Resolve<Slot321MainConfig>().LandingIconsConfig.LandingIcons[LandingIconType.Default],
                        "anim",
                        new[]
                        {
                            "anticipation"
                        }))
                .InstancePerLifetimeScope();

            // The animator is built with an int array holding 0, a false flag and an array copy of
            // the default landing icons, and is exposed as ILandingAnimator.
            builder.Register(c => new BaseLandingAnimationComponent(
                    new int[] { 0 },
                    false,
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Default].ToArray())
                )
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

        }

        private void RegisterSlotAnimations(ContainerBuilder builder)
        {
            builder.RegisterType<Slot321ScatterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ScatterWorker>()
                .Named<IWorker>(Workers.Scatter)
                .InstancePerLifetimeScope();

            // Follows the pattern of the other features: the footer disabler runs, then the
            // scatter worker, and the composite is attached to the Stop to Scatter transition.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>(Workers.FooterDisable),
                c.ResolveNamed<IWorker>(Workers.Scatter)))
                .Named<IWorker>(Workers.CompositeScatter)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeScatter))
                .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<StopToScatter<SpinResponse>>(
                        "Stop",
                        "Scatter")));
        }

        private void RegisterSlotSounds(ContainerBuilder builder)
        {
            builder.RegisterType<ConditionalWelcomeSoundComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            
            // Built by hand because three constructor arguments are fixed sound name strings
            // rather than container services.
            builder.Register(c => new Slot321SoundComponent(
                    c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>(),
                    c.Resolve<SlotStateListenerComponent>(),
                    "free_spins_bg",
                    "reels_spin",
                    "respin_background"))
                .InstancePerLifetimeScope();
            
        }

        /// <summary>
        /// Holds the names for the named worker registrations. The character, footer, scatter and
        /// composite registrations use these constants. The start-game replacer, SlotStop, cash
        /// fall and banana fall workers are registered with string literals, so any renaming there
        /// must be kept in step by hand.
        /// </summary>
        private class Workers
        {
            public const string StartGameIconReplacer = "StartGameIconReplacer";
            public const string SlotStop = "SlotStop";
            public const string Scatter = "Scatter";
            public const string CharacterAnimation = "CharacterAnimation";
            public const string FooterDisable = "FooterDisable";
            public const string FooterEnable = "FooterEnable";
            public const string CompositeBananaFall = "CompositeBananaFall";
            public const string CompositeCashFall = "CompositeCashFall";
            public const string CompositeScatter = "CompositeScatter";
            public const string CompositeCharacterAnimation = "CompositeCharacterAnimation";
        }
    }
}
