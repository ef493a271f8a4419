/*
 * Sets up the Autofac container for slot machine 309. The module layers its own registrations on
 * top of MultiEngineComponentsBuilderModule and pulls in several feature modules. It then
 * registers workers, state-machine controllers, walking-icon and progress providers, popups and
 * config sections. Most services are one instance per lifetime scope, so every consumer inside a
 * scope shares the same worker, controller or config object. Configuration comes from a single
 * Slot309Config loaded per scope, and each of its sections is exposed as a separate service.
 * Transition and state controllers find their workers through string names that must match the
 * names the workers are registered under.
 */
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
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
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
using TelmeRia.Slot.Slot.Slot261.Conditions;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.UI;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot278.Animations;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot292;
using TelmeRia.Slot.Slot.Slot307.Configs;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.Anticipation;
using TelmeRia.Slot.Slot.Slot309.CashIcons;
using TelmeRia.Slot.Slot.Slot309.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Jackpot;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using TelmeRia.Slot.Slot.Slot309.ResponseModifier;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot309.WalkingIcons;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Load can be overridden and MachineId is virtual, so a subclass can reuse this wiring with a
    /// different machine id. Within this class only the scatter game controller reads that id.
    /// </summary>
    public class Slot309BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Passed as the int argument to Slot261ScatterGameController in RegisterScatter. Config
        /// loading and GameInfo use the scope's current slot id from ICurrentSlotIdStorage instead,
        /// so the two values can differ if a subclass overrides this.
        /// </summary>
        protected virtual int MachineId => 309;

        /// <summary>
        /// base.Load runs first, so any base registration of a service registered again here is
        /// superseded. For a single resolution, Autofac returns the last registration of a service,
        /// so the order of the calls below decides which implementation is the default. An
        /// IEnumerable resolution receives all of them.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // The feature modules add to the same builder before the helper methods run. For a
            // service registered both in a module and later in this method, the later registration
            // becomes the default.
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot309AnticipationModule>();
            builder.RegisterModule<Slot309FreeSpinsModule>();
            builder.RegisterModule<Slot309StartPopupModule>();
            builder.RegisterModule<Slot309CashIconModule>();
            builder.RegisterModule<Slot309ReelsSetterModule>();

            // The helper methods only record registrations and resolve nothing yet. That is why
            // RegisterStmControllers can refer to workers that RegisterWorkers adds afterwards.
            // The string names must match exactly, or resolving a controller fails the first time
            // a scope asks for it.
            RegisterStmControllers(builder);
            RegisterWorkers(builder);
            RegisterScatter(builder);
            RegisterWalkingIcons(builder);
            RegisterProgress(builder);
            RegisterResponseModifier(builder);
            RegisterLineActionProviders(builder);
            RegisterFreeSpinsCounter(builder);
            RegisterPaytable(builder);
            RegisterJackpotPopups(builder);
            RegisterImmediatelyStop(builder);
            RegisterAverageBetCorrector(builder);

            // Closed over SpinResponse, the same response type that the spin requestor, response
            // modifier, progress and walking-icon providers below are built around.
            builder.RegisterType<Slot309StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309TotalWinController>().InstancePerLifetimeScope();
            // TypedParameter matches by type, so false is supplied to whichever bool parameter the
            // tooltip component's constructor declares.
            builder.RegisterType<Slot283InfoTooltipComponent>().WithParameter(TypedParameter.From(false)).InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // Built with a lambda so the true flag can be passed to the constructor. Consumers
            // asking for ReelEngineComponentBase get this multi-engine component, while
            // MultiEngineDefaultReelEngineComponent above is reachable only by its own type.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            // The decorator wraps the SpinRequestor registration. Every
            // ISpinRequestor<SpinResponse> resolved from the container is therefore a
            // MultiEngineDecoratorSpinRequestor holding the SpinRequestor as its inner requestor,
            // and the bare SpinRequestor is never returned for the interface.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterType<Slot309FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292SendWinMessageConditionProvider>().As<ISendWinMessageConditionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287FreeSpinsPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309SlotParams>().InstancePerLifetimeScope();
            // Slot309SlotParams can also be resolved by its concrete type. For
            // IGraphicsSlotParams, the lambda hands PostConstructionFactory.Create a delegate that
            // resolves the scope's Slot309SlotParams. The scatter and wild icon lists read below
            // come through this service.
            builder.Register(c => PostConstructionFactory.Create(() => c.Resolve<Slot309SlotParams>())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // Slot309Config is loaded once per lifetime scope for the scope's current slot id.
            // Every section registration below resolves this same object instead of loading the
            // config again. If loading throws, every section service fails to resolve as well.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot309Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().AnticipationConfiguration).As<IAnticipationConfig>().InstancePerLifetimeScope();
            // Two AnticipationCalculatorConfig sections are registered under different names, so a
            // consumer picks one with a named parameter. RegularAnticipationConfig comes from
            // AnticipationCalculatorConfig, and SuperFreeSpinsAnticipationConfig comes from
            // Slot309AnticipationCalculatorConfig.
            builder.Register(c => c.Resolve<Slot309Config>().AnticipationCalculatorConfig).Named<AnticipationCalculatorConfig>("RegularAnticipationConfig").InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().Slot309AnticipationCalculatorConfig).Named<AnticipationCalculatorConfig>("SuperFreeSpinsAnticipationConfig").InstancePerLifetimeScope();
            // Each section is registered as its own property type, so consumers depend on the
            // section they need rather than on the whole Slot309Config. Among these sections, only
            // CashIconsConfig is exposed through an interface, ISlot307CashIconsConfig.
            builder.Register(c => c.Resolve<Slot309Config>().ProgressConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().SubstituteConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().SwitcherConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().CashIconsConfig).As<ISlot307CashIconsConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().ReelsSetterConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().ModeIdConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().AnticipatorCalculatorConfiguration).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().SuperFreeSpinsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().DigitAnimationConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot309Config>().ScatterGameConfig).InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // The landed icons are the scatter icon indices plus the configured cash icons. Union
            // drops duplicates and keeps first-seen order, so scatter indices [3] and cash icons
            // [3, 7] give [3, 7].
            builder.Register(c => new LandedIconComponent(c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).Union(c.Resolve<Slot309Config>().CashIconsConfig.CashIcons).ToList(), "anim", "anticipation")).InstancePerLifetimeScope();
            // Unlike LandedIconComponent, this ILandingAnimator receives only scatter icon
            // indices, without the cash icons, and false as its first constructor argument.
            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(false, c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270FooterComponent<FooterWithFsModeConfiguration>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            // Two IConditionRegistrar registrations coexist. IEnumerable<IConditionRegistrar>
            // yields both the Slot261 and the Slot309 registrars, while a single resolution
            // returns Slot309ConditionRegistrar because it is registered last. AsSelf lets
            // consumers inject that class directly and share the same per-scope instance.
            builder.RegisterType<Slot309ConditionRegistrar>().As<IConditionRegistrar>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<ResponseValidatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292ResponseValidator>().As<IResponseValidator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309IconsSubstituter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309SwitcherController>().As<ISlotSwitcherController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot278BackgroundController>().InstancePerLifetimeScope();
            // Built with a lambda so the super free spins mode id from ModeIdConfig and three
            // sound names can be passed alongside the state listener component.
            builder.Register(c => new Slot308BackgroundSoundComponent(c.Resolve<SlotStateListenerComponent>(), c.Resolve<Slot309Config>().ModeIdConfig.SuperFreeSpinsModeId, "free_spins_bg", "reels_spin", "respins_music")).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Wires the immediate-stop path. The provider is exposed as IImmediatelyStopProvider, and
        /// a transition controller runs the worker named ImmediatelyStop on the ImmediatelyStop to
        /// Stop transition.
        /// </summary>
        private void RegisterImmediatelyStop(ContainerBuilder builder)
        {
            builder.RegisterType<Slot309ImmediatelyStopProvider>().As<IImmediatelyStopProvider>().InstancePerLifetimeScope();

            // Registered only under a name, so this worker is reachable through
            // ResolvedParameter.ForNamed but not as an unnamed IWorker.
            builder.RegisterType<Slot307ImmediatelyStopWorker>().Named<IWorker>("ImmediatelyStop").InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("ImmediatelyStop"))
                   .WithParameter(new TypedParameter(typeof(TransitionIndex),
                       TransitionIndex.FromType<ImmediatelyStopToStop<SpinResponse>>("ImmediatelyStop", "Stop")))
                   .InstancePerLifetimeScope();
        }

        /// <summary>
        /// All three providers share one service, so resolving
        /// IEnumerable&lt;ISlotActionProvider&lt;WinLineActionType&gt;&gt; returns the scatter,
        /// regular and free-spin providers in registration order.
        /// </summary>
        private void RegisterLineActionProviders(ContainerBuilder builder)
        {
            // The scatter and regular providers both receive the sound model named RegularSounds
            // as their IReelSoundModel argument.
            builder.RegisterType<Slot292ScatterLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>()
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot309RegularWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>()
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            // The free-spin provider gets 0 for its int parameter and the sound model keyed
            // FreeSpinsSounds. In Autofac a named registration is a string-keyed one, so ForKeyed
            // with a string finds a service registered under that name.
            builder.RegisterType<Slot278FreeSpinWinLineActionProvider>().WithParameter(new TypedParameter(typeof(int), 0))
                   .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds")).As<ISlotActionProvider<WinLineActionType>>()
                   .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The three transitions from MakeRequest to Stop (regular spin, scatter and free spin) all
        /// use the worker named SlotStop. That worker is per lifetime scope, so the three
        /// controllers share one Slot309SlotStopWorker within a scope.
        /// </summary>
        private void RegisterStmControllers(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest",
                        "Stop"))).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest",
                        "Stop"))).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest",
                        "Stop"))).InstancePerLifetimeScope();
            // A state controller receives a state name string and a worker instead of a
            // TransitionIndex. Here the name DeleteWilds is paired with the worker registered as
            // DeleteWilds.
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(new TypedParameter(typeof(string), "DeleteWilds"))
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("DeleteWilds")).InstancePerLifetimeScope();
            // The name RegularWinLine resolves to Slot309AfterSlotStopWorker, which
            // RegisterWorkers registers under that name.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("RegularWinLine"))
                .WithParameter(new TypedParameter(typeof(TransitionIndex),
                    TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin",
                        "Idle"))).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Workers are registered only by name, and each name must match a ForNamed lookup in
        /// RegisterStmControllers. The slot-stop worker also receives the RegularSounds sound
        /// model.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot309SlotStopWorker>().Named<IWorker>("SlotStop")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot309DeleteWildsWorker>().Named<IWorker>("DeleteWilds")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot309AfterSlotStopWorker>().Named<IWorker>("RegularWinLine")
                .InstancePerLifetimeScope();
        }

        private void RegisterScatter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot261ScatterGameDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277ScatterGameRequestor>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();
            // GameInfo is built from the scope's current slot id, not from MachineId.
            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            // The controller's int parameter is MachineId, which is 309 unless a subclass
            // overrides it.
            builder.RegisterType<Slot261ScatterGameController>().WithParameter(new TypedParameter(typeof(int), MachineId))
                    .InstancePerLifetimeScope();
        }

        private void RegisterWalkingIcons(ContainerBuilder builder)
        {
            // WalkingIconsModule closed over SpinResponse adds the shared walking-icon
            // registrations, and the registrations after it add this machine's providers and
            // controllers.
            builder.RegisterModule<WalkingIconsModule<SpinResponse>>();
            // The random provider takes the first wild icon's index, the reel count and 0. First
            // throws InvalidOperationException when WildIcons is empty, so resolution fails if the
            // slot params define no wild icons.
            builder.Register(c => new Slot261RandomWalkingIconsDataProvider(c.Resolve<IGraphicsSlotParams>().WildIcons.First().IconIndex, c.Resolve<IGraphicsSlotParams>().ReelCount, 0))
                    .InstancePerLifetimeScope();
            // The spin-response provider reads responses through IResponseProvider<SpinResponse>
            // and receives the index of every wild icon, not only the first.
            builder.Register(c =>
                        new Slot309SpinResponseWalkingIconsDataProvider(c.Resolve<IResponseProvider<SpinResponse>>(),
                            c.Resolve<IGraphicsSlotParams>().WildIcons.ToConvertedList(i => i.IconIndex)))
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot309WalkingIconsCountValidator>().As<ISlot261WalkingIconsCountValidator>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot261WalkingIconsController>().InstancePerLifetimeScope();
            // Consumers of IWalkingIconsController get Slot261BlockFooterDecorator, which wraps
            // the scope's Slot261WalkingIconsController together with the spin-stop footer. The
            // undecorated controller stays resolvable by its concrete type and is the same
            // instance the decorator holds.
            builder.Register(c => new Slot261BlockFooterDecorator(c.Resolve<Slot261WalkingIconsController>(), c.Resolve<ISpinStopFooter>()))
                   .As<IWalkingIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309WalkingIconDataProviderDecorator>().As<IWalkingIconsDataProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot309ManualWalkingIconsDataProvider>().InstancePerLifetimeScope();
            // The lambda combines the random, spin-response and manual providers with the
            // condition provider into one Slot309WalkingIconDataProviderDecorator. Because it is
            // registered last, a single resolution of IWalkingIconsDataProvider returns it.
            builder.Register(c =>
                new Slot309WalkingIconDataProviderDecorator(c.Resolve<Slot261RandomWalkingIconsDataProvider>(),
                        c.Resolve<Slot309SpinResponseWalkingIconsDataProvider>(),
                        c.Resolve<Slot309ManualWalkingIconsDataProvider>(), c.Resolve<IConditionProvider>()))
                .As<IWalkingIconsDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309RestoreWalkingIconsController>().InstancePerLifetimeScope();
            // The movement controller receives the string wild_holder and the int 0 through typed
            // parameters and serves as IIconMovementController.
            builder
                .RegisterType<Slot261ReelsAreaMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "wild_holder"))
                .WithParameter(new TypedParameter(typeof(int), 0))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterProgress(ContainerBuilder builder)
        {
            // By-bet progress and sticky-icon data both come from providers generic over
            // SpinResponse.
            builder.RegisterType<SpinResponseProgressByBetDataProvider<SpinResponse>>()
                .As<IProgressByBetDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<SpinResponseStickyIconsByBetDataProvider<SpinResponse>>().As<IStickyIconsByBetDataProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot261ProgressFacade>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261SpinProgressPanelController<Slot261SpinProgressUiControl>>()
                .As<ISlot261SpinProgressPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ProgressModelSizeProvider>().As<IProgressModelSizeProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309SpinProgressController>().As<ISlot261SpinProgressController>().InstancePerLifetimeScope();
            // Registered per dependency rather than per scope, so every resolution builds a new
            // provider. The progress controller lambda below relies on this to get two separate
            // instances.
            builder.RegisterType<Slot261ProgressDataProvider>().InstancePerDependency();
            builder.RegisterType<Slot261CurrentProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261GlobalProgressController>().InstancePerLifetimeScope();
            // Slot261ProgressDataProvider is resolved twice, with int parameters 0 and 1, so the
            // controller receives one provider built with 0 and another built with 1. With a
            // per-scope registration, both arguments would be the first instance and the 1 would
            // never reach a constructor.
            builder.Register(c => new Slot261ProgressController(c.Resolve<Slot261CurrentProgressController>(),
                c.Resolve<Slot261GlobalProgressController>(),
                c.Resolve<Slot261ProgressDataProvider>(new TypedParameter(typeof(int), 0)),
                c.Resolve<Slot261ProgressDataProvider>(new TypedParameter(typeof(int), 1)))).InstancePerLifetimeScope();
            builder.RegisterType<Slot261ProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261SpinProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261FreeSpinsProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReelEngineOverlappingIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309SpinReelProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ByBetProgressStateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309TallStickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ProgressIconsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ProgressiveController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ProgressiveDataProvider>().InstancePerLifetimeScope();
            // ExternallyOwned keeps the lifetime scope from disposing these controllers. Because
            // no sharing is set, each resolution creates a new popup or panel controller.
            builder.RegisterType<Slot309ProgressivePopupController>().ExternallyOwned();
            builder.RegisterType<Slot309JackpotPanelController>().ExternallyOwned();
        }

        private void RegisterResponseModifier(ContainerBuilder builder)
        {
            // The response modifier is registered for SpinResponse, the same type parameter as the
            // decorated spin requestor in Load.
            builder.RegisterType<Slot309ResponseModifier>().As<IResponseModifier<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309ProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309DynamicToIconIndexConverter>().InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinsCounter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot309UpdateCounterWorker>().Named<IWorker>("UpdateCounter").InstancePerLifetimeScope();
            // The UpdateCounter worker is bound by name to the MakeRequest state, the same state
            // that the stop transitions in RegisterStmControllers leave from.
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(new TypedParameter(typeof(string), "MakeRequest"))
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("UpdateCounter")).InstancePerLifetimeScope();
            builder.RegisterType<Slot286FreeSpinsCounterController>().InstancePerLifetimeScope();
            // The free spins counter object comes from a machine-specific provider, while the
            // counter controller itself is the Slot286 type.
            builder.RegisterType<Slot309FreeSpinsCounterObjectProvider>().As<IFreeSpinsCounterObjectProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterPaytable(ContainerBuilder builder)
        {
            // The paytable controller is generic over Slot309PaytablePopup and exposed as
            // PaytablePopupController. Because it is externally owned, each resolution is a new
            // instance that the lifetime scope does not dispose.
            builder.RegisterType<DynamicPaytablePopupController<Slot309PaytablePopup>>().As<PaytablePopupController>().ExternallyOwned();
        }

        private void RegisterJackpotPopups(ContainerBuilder builder)
        {
            // The jackpot win controller is shared per scope. Each resolution of the jackpot popup
            // controller is a new, externally owned instance.
            builder.RegisterType<Slot309JackpotWinController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309JackpotPopupController>().ExternallyOwned();
        }

        private void RegisterAverageBetCorrector(ContainerBuilder builder)
        {
            // Average bet handling uses the Slot292 corrector together with a machine-specific
            // value provider registered as IAverageBetDataProvider.
            builder.RegisterType<Slot292AverageBetCorrector>().As<IAverageBetCorrector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309AverageBetValueProvider>().As<IAverageBetDataProvider>().InstancePerLifetimeScope();
        }
    }
}
