/*
 * Registers the Autofac parts of the re-spin feature: popup modules, state-machine workers,
 * controllers, sticky icons, action providers and the left and right halves of the double
 * re-spins. Each worker collects four processors keyed by the strings 0 to 3, with regular classes
 * on keys 0 and 2 and double classes on keys 1 and 3. A transition controller binds each worker to
 * one state-machine transition. Parts find each other by string names, so each registration name
 * must match every ResolvedParameter or ResolveNamed that asks for it.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructureWithModes;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot.Info;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.ReSpins;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot317.StateMachine.Workers.ReSpins;
using TelmeRia.Slot.Slot.Slot356.Actions.Bonus;
using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins;
using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double;
using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Regular;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.DrawOrderComponent;
using TelmeRia.Slot.Slot.Slot356.ReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Counter;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors.Controllers;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Counter;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors;
using TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation;
using Monosyne;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot356.Modules
{
    /// <summary>
    /// Autofac module whose Load runs when a container builder registers it. The types it registers
    /// are only built when resolved. Most of them use InstancePerLifetimeScope, which means one
    /// shared instance per scope.
    /// </summary>
    internal class Slot356ReSpinsModule : Module
    {
        /// <summary>
        /// Name of the ISocialJackpotItemAnticipationController registration. The bonus-reel
        /// controller, the double recovery processors and both bonus-reel facades each resolve that
        /// registration by this name.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;

        /// <summary>
        /// The name is fixed here, so it must be supplied before the module reaches the builder. A
        /// name with no matching registration makes every resolution that uses it fail.
        /// </summary>
        public Slot356ReSpinsModule(string socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        /// <summary>
        /// Adds the shared re-spin popup modules first, then runs the helper methods. The helpers
        /// only add registrations, and lambdas resolve their dependencies when the container is
        /// built and used, not while registering. So the helpers can refer to each other's names in
        /// any order.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Both structural popup modules receive PopupClosingStructureType.NotAutoSet. The
            // start popup uses the variant with modes and the end popup uses the single-structure
            // one.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule(new SingleStructureReSpinsStartPopupWithModesModule(PopupClosingStructureType.NotAutoSet));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.NotAutoSet));
            builder.RegisterModule<ReSpinsInfoPopupModule>();

            // Cross-references between helpers run in both directions. RegisterControllers asks
            // for the StopReSpin provider that RegisterActionProviders adds, and RegisterSticky
            // asks for the composite that RegisterStickyDoubleRs adds.
            RegisterWorkers(builder);
            RegisterControllers(builder);
            RegisterStickyRenderers(builder);
            RegisterActionProviders(builder);
            RegisterBonusReelDoubleRsLogic(builder);
            RegisterSticky(builder);
            RegisterDoubleRs(builder);
            RegisterIconsOrdering(builder);
            RegisterWinAnimation(builder);
        }

        /// <summary>
        /// Scatter win-animation parts. Each is a per-scope service resolved by its own type unless
        /// exposed otherwise.
        /// </summary>
        private void RegisterWinAnimation(ContainerBuilder builder)
        {
            builder.RegisterType<Slot356ScatSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356ScatterSoundNodeProvider>()
                .InstancePerLifetimeScope();

            // Exposed both as IWinAnimationIconsProvider and as its own type. With
            // InstancePerLifetimeScope both lookups return the same object within a scope.
            builder.RegisterType<Slot356ScatterIconsProvider>()
                .As<IWinAnimationIconsProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356ScatWinAnimationController>().InstancePerLifetimeScope();

            // The landed-icon component reads the sticky icon ids from Slot356IconsConfig when it
            // is resolved and also gets the fixed string anim. Autofac's default lifetime applies,
            // so each resolution builds a new one.
            builder.Register(c => new MultiEngineLandedIconComponent(c.Resolve<Slot356IconsConfig>().AllStickyIconsIds, "anim"));
        }


        /// <summary>
        /// Registers the component that orders icon drawing for the sticky icons.
        /// </summary>
        private void RegisterIconsOrdering(ContainerBuilder builder)
        {
            // The component receives the multi-engine icon render objects, a one-element int array
            // holding 0, and the sticky icon id list for two separate parameters. Both id lists
            // are read from the same Slot356IconsConfig.
            builder.Register(
                    c => new Slot356IconsDrawOrderComponent(c.Resolve<IMultiEngineIconRenderObjects>(), new[] { 0 }, c.Resolve<Slot356IconsConfig>().AllStickyIconsIds, c.Resolve<Slot356IconsConfig>().AllStickyIconsIds)).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Controllers shared by regular re-spins: the win animation, the bonus reel (through the
        /// overridable hook), the counter panel and the main re-spins controller.
        /// </summary>
        private void RegisterControllers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot317ReSpinsWinAnimationController>().InstancePerLifetimeScope();

            RegisterSocialJackpotSpecificModule(builder);

            // The counter panel is built by hand so its update delay comes from
            // Slot317RespinConfig at resolution time. It is exposed as ISlot137RespinCounterPanel
            // and as itself, and one instance per scope serves both.
            builder.Register(
                    c => new Slot356RespinCounterPanelComponent(
                        c.Resolve<ISlotSceneProvider>(),
                        new Slot317RespinCounterNameConvention(),
                        c.Resolve<Slot317RespinConfig>().RespinCounterUpdateDelay))
                .As<ISlot137RespinCounterPanel>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // The controller's ISlotActionProvider parameter is filled with the provider named
            // StopReSpin, which RegisterActionProviders maps to
            // Slot356ReSpinSlotStopActionProvider. The controller is exposed only as
            // ISlot280ReSpinsController.
            builder.RegisterType<Slot317ReSpinsController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlotActionProvider>(
                        $"{nameof(ActionProviders.StopReSpin)}"))
                .As<ISlot280ReSpinsController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Virtual so a derived module can replace the bonus-reel controller registration. The base
        /// version wires Slot317BonusReelController with three named dependencies.
        /// </summary>
        protected virtual void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
        {
            // Takes the StartBonusReel provider (Slot317StartBonusReelActionProvider) and the
            // anticipation controller under the constructor-supplied name. It also takes the
            // DefaultModeEnginesProvider named RegularReSpinsEngineProvider, which must be
            // registered under that name for resolution to succeed.
            builder.RegisterType<Slot317BonusReelController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlotActionProvider>(
                        $"{nameof(ActionProviders.StartBonusReel)}"))
                .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(
                        _socialJackpotDependencyConstant))
                 .WithParameter(
                    ResolvedParameter.ForNamed<DefaultModeEnginesProvider>(RegularReSpinsEngineProvider))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Builds the re-spin state-machine pipeline. Each phase gets four keyed processors, a
        /// CommonReSpinsWorker over that processor interface named after the phase, and a
        /// transition controller binding the worker to a transition. The phases are begin
        /// (BeginRespins to Respins), pre-process (Respins to MakeRequest), process (MakeRequest to
        /// Stop) and end (Stop to EndOfRespins). Retrigger (Stop to Respins) and recovery (InitGame
        /// to RespinsRecovery or BonusRecovery) complete the set.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // End-win processors and the double re-spins facade are single per-scope services
            // resolved by interface, unlike the keyed processors below.
            builder.RegisterType<Slot356EndRegularReSpinsWinProcessor>().As<ISlot356EndReSpinsWinProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot356EndDoubleReSpinsWinProcessor>().As<ISlot356EndDoubleReSpinsWinProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot356DoubleRsControllerFacade>().As<ISlot356DoubleRsControllerFacade>().InstancePerLifetimeScope();

            // Worker for the slot stop that starts re-spins. Its action provider is the one named
            // StopReSpinTrigger (Slot317ReSpinSlotStopActionProvider), not the StopReSpin provider
            // used during re-spins.
            builder.RegisterType<Slot317BeginReSpinsSlotStopWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>($"{nameof(ActionProviders.StopReSpinTrigger)}"))
                .Named<IWorker>(nameof(Workers.SlotStop))
                .InstancePerLifetimeScope();

            // Binds the SlotStop worker to MakeRequestToStopBeginRespins from MakeRequest to Stop.
            // The process-phase controllers below use the same state names, so the transition type
            // passed to TransitionIndex.FromType is what separates these bindings.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.SlotStop)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>(
                        source: "MakeRequest",
                        destination: "Stop"
                    )))
                .InstancePerLifetimeScope();

            // TypedParameter matches by type, so the string 0 fills the processor's string
            // constructor parameter. The same class is registered again below with 2.
            builder.RegisterType<Slot356BeginRegularReSpinsProcessor>()
                .As<IBeginReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(0.ToString()));

            // Autofac keeps every registration for IBeginReSpinsProcessor instead of replacing
            // earlier ones. A request for all of them yields four in registration order, while a
            // request for a single one returns the last registered.
            builder.RegisterType<Slot356BeginRegularReSpinsProcessor>()
                .As<IBeginReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(2.ToString()));

            // Double begin processor for key 1. Its Slot356BonusReelControllerFacade parameter is
            // resolved by the name left.
            builder
                .RegisterType<Slot356BeginDoubleReSpinsProcessor>()
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356BonusReelControllerFacade>("left"))
                .As<IBeginReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(1.ToString()));

            // Key 3 is wired the same way as key 1, including the facade named left.
            builder
                .RegisterType<Slot356BeginDoubleReSpinsProcessor>()
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356BonusReelControllerFacade>("left"))
                .As<IBeginReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(3.ToString()));

            // Worker over all begin processors, stored under the name BeginReSpins that the next
            // transition controller resolves.
            builder.RegisterType<CommonReSpinsWorker<IBeginReSpinsProcessor>>()
                .Named<IWorker>(nameof(Workers.BeginReSpins))
                .InstancePerLifetimeScope();

            // Runs the BeginReSpins worker on the BeginRespinsToRespins transition from
            // BeginRespins to Respins.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.BeginReSpins)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<BeginRespinsToRespins<SpinResponse>>(
                        source: "BeginRespins",
                        destination: "Respins"
                    ))).InstancePerLifetimeScope();

            // Regular end processors for keys 0 and 2 also take the DefaultModeEnginesProvider
            // named RegularReSpinsEngineProvider. Parameters are matched by type or name, not by
            // order, so the chained WithParameter calls can appear in any order.
            builder.RegisterType<Slot356EndRegularReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(0.ToString()))
                .As<IEndReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<DefaultModeEnginesProvider>(RegularReSpinsEngineProvider));

            builder.RegisterType<Slot356EndRegularReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(2.ToString()))
                .As<IEndReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<DefaultModeEnginesProvider>(RegularReSpinsEngineProvider));

            // Double end processors for keys 1 and 3 get only their key string; every other
            // constructor parameter comes from the container by type.
            builder.RegisterType<Slot356EndDoubleReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(1.ToString()))
                .As<IEndReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356EndDoubleReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(3.ToString()))
                .As<IEndReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // Worker named EndReSpins over the four end processors.
            builder.RegisterType<CommonReSpinsWorker<IEndReSpinsProcessor>>()
                .Named<IWorker>(nameof(Workers.EndReSpins))
                .InstancePerLifetimeScope();

            // Runs the EndReSpins worker on StopToEndRespins from Stop to EndOfRespins.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.EndReSpins)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<StopToEndRespins<SpinResponse>>(
                        source: "Stop",
                        destination: "EndOfRespins"
                    ))).InstancePerLifetimeScope();


            // Regular pre-processors take the StartReSpin provider
            // (Slot356StartReSpinActionProvider). The key here is an interpolated string, which
            // gives the same text as calling ToString on the integer.
            builder.RegisterType<Slot356ReSpinsPreProcessor>()
                .WithParameter(
                ResolvedParameter.ForNamed<ISlotActionProvider>($"{nameof(ActionProviders.StartReSpin)}"))
                .WithParameter(
                    TypedParameter.From($"{0}"))
                .As<IReSpinsPreProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356ReSpinsPreProcessor>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlotActionProvider>($"{nameof(ActionProviders.StartReSpin)}"))
                .WithParameter(
                    TypedParameter.From($"{2}"))
                .As<IReSpinsPreProcessor>()
                .InstancePerLifetimeScope();

            // Double pre-processors get only their key; no named start provider is passed to them.
            builder.RegisterType<Slot356DoubleReSpinsPreProcessor>()
                .WithParameter(
                    TypedParameter.From($"{1}"))
                .As<IReSpinsPreProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleReSpinsPreProcessor>()
                .WithParameter(
                    TypedParameter.From($"{3}"))
                .As<IReSpinsPreProcessor>()
                .InstancePerLifetimeScope();

            // Worker named RespinPreProcess over the four pre-processors.
            builder.RegisterType<CommonReSpinsWorker<IReSpinsPreProcessor>>()
                .Named<IWorker>(nameof(Workers.RespinPreProcess))
                .InstancePerLifetimeScope();

            // Runs the pre-process worker on RespinsToMakeRequest from Respins to MakeRequest.
            // Unlike the other transition types it is not generic over SpinResponse.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.RespinPreProcess)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<RespinsToMakeRequest>(
                        source: "Respins",
                        destination: "MakeRequest"
                    ))).InstancePerLifetimeScope();

            // Regular process handlers get the StopReSpin provider as well as their key, matching
            // the provider given to the re-spins controller.
            builder.RegisterType<Slot356RegularReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(0.ToString()))
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlotActionProvider>($"{nameof(ActionProviders.StopReSpin)}"))
                .As<IReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356RegularReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(2.ToString()))
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlotActionProvider>($"{nameof(ActionProviders.StopReSpin)}"))
                .As<IReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // Double process handlers for keys 1 and 3 take only their key string.
            builder.RegisterType<Slot356DoubleReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(1.ToString()))
                .As<IReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(3.ToString()))
                .As<IReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // The double re-spins win data provider and the mega jackpot controller are plain
            // per-scope services resolved by type.
            builder.RegisterType<Slot356DoubleRsWinDataProvider>()
                .As<ISlot356DoubleRsWinDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356MegaJackpotController>().InstancePerLifetimeScope();

            // One RespinProcess worker serves both transition controllers registered after it.
            builder.RegisterType<CommonReSpinsWorker<IReSpinsProcessor>>()
                .Named<IWorker>(nameof(Workers.RespinProcess))
                .InstancePerLifetimeScope();

            // Runs the process worker on MakeRequestToStopRespins from MakeRequest to Stop.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.RespinProcess)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>(
                        source: "MakeRequest",
                        destination: "Stop"
                    )))
                .InstancePerLifetimeScope();

            // MakeRequestToEndRespins uses the same worker and the same MakeRequest and Stop names
            // as the controller above. Only the transition type separates the two bindings.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.RespinProcess)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>(
                        source: "MakeRequest",
                        destination: "Stop"
                    )))
                .InstancePerLifetimeScope();

            // Regular recovery processors take only their key string.
            builder.RegisterType<Slot356RegularRecoveryReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(0.ToString()))
                .As<IRecoveryReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356RegularRecoveryReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(2.ToString()))
                .As<IRecoveryReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // Double recovery processors for keys 1 and 3 also take the anticipation controller
            // resolved by the constructor-supplied name.
            builder.RegisterType<Slot356DoubleRecoveryReSpinsProcessor>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .WithParameter(
                    TypedParameter.From(1.ToString()))
                .As<IRecoveryReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleRecoveryReSpinsProcessor>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .WithParameter(
                    TypedParameter.From(3.ToString()))
                .As<IRecoveryReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // Worker named RespinsRecovery. Both recovery transition controllers below resolve
            // this one worker.
            builder.RegisterType<CommonReSpinsWorker<IRecoveryReSpinsProcessor>>()
                .Named<IWorker>(nameof(Workers.RespinsRecovery)).InstancePerLifetimeScope();

            // Uses WorkerTransitionFixTokenWorkaroundController instead of
            // WorkerTransitionController for InitGame to RespinsRecovery. It receives the same
            // named-worker and TransitionIndex parameters.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.RespinsRecovery)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<Slot252InitToRespinsRecoveryTransition<SpinResponse>>(
                        source: "InitGame",
                        destination: "RespinsRecovery"
                    ))).InstancePerLifetimeScope();

            // Bonus recovery from InitGame is routed to the same RespinsRecovery worker, so the
            // recovery processors serve both entry paths.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.RespinsRecovery)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<InitToBonusRecovery<SpinResponse>>(
                        source: "InitGame",
                        destination: "BonusRecovery"
                    ))).InstancePerLifetimeScope();

            // Retrigger processors keep the same key split, 0 and 2 regular and 1 and 3 double,
            // with the key as their only extra parameter.
            builder.RegisterType<Slot356RegularRetriggerReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(0.ToString()))
                .As<IRetriggerReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356RegularRetriggerReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(2.ToString()))
                .As<IRetriggerReSpinsProcessor>()
                .InstancePerLifetimeScope();
            // Double retrigger processors for keys 1 and 3.
            builder.RegisterType<Slot356DoubleRetriggerReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(1.ToString()))
                .As<IRetriggerReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleRetriggerReSpinsProcessor>()
                .WithParameter(
                    TypedParameter.From(3.ToString()))
                .As<IRetriggerReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // Worker named RespinsRetrigger over the four retrigger processors.
            builder.RegisterType<CommonReSpinsWorker<IRetriggerReSpinsProcessor>>()
                .Named<IWorker>(nameof(Workers.RespinsRetrigger))
                .InstancePerLifetimeScope();

            // Retrigger runs on Slot252StopToRespinsRetriggerTransition from Stop back to Respins.
            // It is the only binding here whose destination returns to an earlier phase.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(nameof(Workers.RespinsRetrigger)))
                .WithParameter(TypedParameter.From(
                    TransitionIndex.FromType<Slot252StopToRespinsRetriggerTransition<SpinResponse>>(
                        source: "Stop",
                        destination: "Respins"
                    ))).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Sticky icon rendering parts.
        /// </summary>
        private void RegisterStickyRenderers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot317StickyIconRendererComponent>().InstancePerLifetimeScope();

            // The factory is built from Slot356StickyIconConfig's icons by tag and the UI control
            // factory, and is exposed only as ISlot317StickyIconFactory.
            builder.Register(c => new Slot317StickyIconFactory(
                c.Resolve<Slot356StickyIconConfig>().StickyIconsByTag,
                c.Resolve<ISlotUiControlFactory>())
            ).As<ISlot317StickyIconFactory>().InstancePerLifetimeScope();

            // With Autofac's default lifetime each resolution makes a new renderer.
            // ExternallyOwned stops Autofac from disposing it, so whatever resolves it owns its
            // disposal.
            builder.RegisterType<Slot317StickyIconRenderer>().ExternallyOwned();
        }

        /// <summary>
        /// Action providers consumed elsewhere in this module by name. The sound model is resolved
        /// by the key RegularSounds, which nameof makes equal to the member name on
        /// Slot317ReelSoundModel.
        /// </summary>
        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // Exposed through the generic interface ISlotActionProvider of WinLineActionType
            // rather than by a name.
            builder.RegisterType<Slot356BeginReSpinsWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.RegularSounds)}"))
                .As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();

            // Named StartReSpin; the regular pre-processors resolve this provider.
            builder.RegisterType<Slot356StartReSpinActionProvider>()
                .Named<ISlotActionProvider>($"{nameof(ActionProviders.StartReSpin)}").InstancePerLifetimeScope();

            builder.RegisterType<Slot317StartBonusReelActionProvider>()
               .Named<ISlotActionProvider>($"{nameof(ActionProviders.StartBonusReel)}").InstancePerLifetimeScope();

            // Registered only as its own type, so consumers must ask for
            // Slot317StopBonusReelActionProvider directly.
            builder.RegisterType<Slot317StopBonusReelActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.RegularSounds)}"))
                .InstancePerLifetimeScope();

            // Two different stop classes are used. StopReSpin feeds the re-spins controller and
            // the regular process handlers, and StopReSpinTrigger below feeds the SlotStop worker.
            builder.RegisterType<Slot356ReSpinSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.RegularSounds)}"))
                .Named<ISlotActionProvider>($"{nameof(ActionProviders.StopReSpin)}")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317ReSpinSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.RegularSounds)}"))
                .Named<ISlotActionProvider>($"{nameof(ActionProviders.StopReSpinTrigger)}")
                .InstancePerLifetimeScope();
        }
        /// <summary>
        /// Double re-spins bonus-reel logic, mostly in left and right pairs. The two halves of a
        /// pair differ only in the id read from Slot356SlotSwitcherConfig and the name they are
        /// stored under.
        /// </summary>
        private void RegisterBonusReelDoubleRsLogic(ContainerBuilder builder)
        {
            // Start providers for each side read their bonus reel id from the config and share the
            // one aggregation provider registered below.
            builder
               .Register(c => new Slot356StartDoubleRsBonusReelActionProvider(
                       c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsBonusReelLeftId,
                       c.Resolve<Slot356BonusReelEngineDoubleRsAggregationProvider>()))
               .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartBonusLeft)}")
               .InstancePerLifetimeScope();

            builder
               .Register(c => new Slot356StartDoubleRsBonusReelActionProvider(
                       c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsBonusReelRightId,
                       c.Resolve<Slot356BonusReelEngineDoubleRsAggregationProvider>()))
               .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartBonusRight)}")
               .InstancePerLifetimeScope();

            // Stop providers also take the FreeSpinsSounds sound model, not RegularSounds, and the
            // spin response provider, besides the side's id and the shared aggregation provider.
            builder
                .Register(c => new Slot356StopDoubleRsBonusReelActionProvider(
                    c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsBonusReelLeftId,
                    c.ResolveKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.FreeSpinsSounds)}"),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<Slot356BonusReelEngineDoubleRsAggregationProvider>()))
                .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopBonusLeft)}")
                .InstancePerLifetimeScope();

            builder
                .Register(c => new Slot356StopDoubleRsBonusReelActionProvider(
                    c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsBonusReelRightId,
                    c.ResolveKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.FreeSpinsSounds)}"),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<Slot356BonusReelEngineDoubleRsAggregationProvider>()))
                .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopBonusRight)}")
                .InstancePerLifetimeScope();

            // Per-side bonus reel providers are named left and right. Both get the config's empty
            // icon id, the slot switcher engine config and the shared engine, game config, reel
            // mapping and response provider.
            builder.Register(c =>
                        new Slot356BonusReelDoubleRsProvider(
                            c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsBonusReelLeftId,
                            c.Resolve<Slot356IconsConfig>().EmptyIconId,
                            c.Resolve<ISlotSwitcherEngineConfig>(),
                            c.Resolve<IMultiReelEngine>(),
                            c.Resolve<IMultiGameConfig>(),
                            c.Resolve<IMultiEngineReelMapping>(),
                            c.Resolve<IResponseProvider<SpinResponse>>()))
                .Named<ISlot356BonusReelDoubleRsProvider>("left")
                .InstancePerLifetimeScope();

            builder.Register(c =>
                    new Slot356BonusReelDoubleRsProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsBonusReelRightId,
                        c.Resolve<Slot356IconsConfig>().EmptyIconId,
                        c.Resolve<ISlotSwitcherEngineConfig>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiGameConfig>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        c.Resolve<IResponseProvider<SpinResponse>>()))
                .Named<ISlot356BonusReelDoubleRsProvider>("right")
                .InstancePerLifetimeScope();

            // The aggregation provider takes the left provider first and the right one second.
            // Both start and stop providers resolve this same per-scope instance.
            builder
               .Register(c =>
                   new Slot356BonusReelEngineDoubleRsAggregationProvider(c.ResolveNamed<ISlot356BonusReelDoubleRsProvider>("left"),
                       c.ResolveNamed<ISlot356BonusReelDoubleRsProvider>("right"))).InstancePerLifetimeScope();

            // The start controller gets the frame pulse and the start providers, left first and
            // then right.
            builder.Register(
                    c => new Slot356DoubleRsBonusReelStartActionController(c.Resolve<IFramePulse>(),
                        c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartBonusLeft)}"),
                        c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartBonusRight)}")
                    )
                )
               .InstancePerLifetimeScope();

            // The stop controller takes the stop providers in the same left-then-right order.
            builder.Register(
                    c => new Slot356DoubleRsBonusReelStopActionController(c.Resolve<IFramePulse>(),
                        c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopBonusLeft)}"),
                        c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopBonusRight)}")
                    )
                )
                .InstancePerLifetimeScope();


            // Win animation controllers receive their side name as the string parameter and are
            // stored under that same name.
            builder.RegisterType<Slot356ReSpinsWinAnimationController>()
                .WithParameter(
                    TypedParameter.From(
                        "left"
                    ))
                .Named<ISlot356ReSpinsWinAnimationController>("left")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356ReSpinsWinAnimationController>()
                .WithParameter(
                    TypedParameter.From(
                        "right"
                    ))
                .Named<ISlot356ReSpinsWinAnimationController>("right")
                .InstancePerLifetimeScope();

            // The aggregation controller receives the right controller first, then the left one.
            builder.Register(
                    c => new Slot356ReSpinsWinAnimationAggregationController(
                        c.ResolveNamed<ISlot356ReSpinsWinAnimationController>("right"),
                        c.ResolveNamed<ISlot356ReSpinsWinAnimationController>("left")
                    )
                )
               .InstancePerLifetimeScope();


            // UI controllers are keyed by side like the animation controllers. The facades and
            // counter controllers below pick theirs by the same name.
            builder.RegisterType<Slot356BonusReelUiController>()
                .WithParameter(
                    TypedParameter.From(
                        "left"
                    ))
                .Named<Slot356BonusReelUiController>("left")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356BonusReelUiController>()
                .WithParameter(
                    TypedParameter.From(
                        "right"
                    ))
                .Named<Slot356BonusReelUiController>("right")
                .InstancePerLifetimeScope();

            // Engine providers for the two double re-spins slots, stored under the
            // DoubleReSpinsLeftEngineProvider and DoubleReSpinsRightEngineProvider constants. The
            // counter data providers resolve them by those names.
            builder.Register(
                    c => new DefaultModeEnginesProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotLeftId,
                        c.Resolve<ISlotSwitcherEngineConfig>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        c.Resolve<IResponseProvider<SpinResponse>>())
                )
               .Named<DefaultModeEnginesProvider>($"{nameof(DoubleReSpinsLeftEngineProvider)}")
               .InstancePerLifetimeScope();

            builder.Register(
                    c => new DefaultModeEnginesProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotRightId,
                        c.Resolve<ISlotSwitcherEngineConfig>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        c.Resolve<IResponseProvider<SpinResponse>>())
                )
               .Named<DefaultModeEnginesProvider>($"{nameof(DoubleReSpinsRightEngineProvider)}")
               .InstancePerLifetimeScope();


            // Left facade: it receives the anticipation controller by the constructor-supplied
            // name, the string left and the integer 8, plus the left UI and win-animation
            // controllers. Both double begin processors resolve this left facade.
            builder.RegisterType<Slot356BonusReelControllerFacade>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .WithParameter(
                    TypedParameter.From(
                        "left"
                    ))
                .WithParameter(
                    TypedParameter.From(
                        8
                    ))
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356BonusReelUiController>("left"))
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlot356ReSpinsWinAnimationController>("left"))
                .Named<Slot356BonusReelControllerFacade>("left")
                .InstancePerLifetimeScope();

            // Right facade, wired like the left one but with the string right, the integer 12 and
            // the right-side controllers.
            builder.RegisterType<Slot356BonusReelControllerFacade>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .WithParameter(
                    TypedParameter.From(
                        "right"
                    ))
                .WithParameter(
                    TypedParameter.From(
                        12
                    ))
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356BonusReelUiController>("right"))
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlot356ReSpinsWinAnimationController>("right"))
                .Named<Slot356BonusReelControllerFacade>("right")
                .InstancePerLifetimeScope();

            // All four end-win processors share ISlot356EndDoubleRsWinProcessor, so a collection
            // request gets all of them in registration order. They use Autofac's default lifetime,
            // a new instance per resolution.
            builder.RegisterType<Slot356CoinsWinEndDoubleRsWinProcessor>()
                .As<ISlot356EndDoubleRsWinProcessor>();

            builder.RegisterType<Slot356MultiplierWinEndDoubleRsWinProcessor>()
                .As<ISlot356EndDoubleRsWinProcessor>();

            builder.RegisterType<Slot356JackpotWinEndDoubleRsWinProcessor>()
                .As<ISlot356EndDoubleRsWinProcessor>();

            builder.RegisterType<Slot356NoBonusReelWinEndDoubleRsWinProcessor>()
                .AsSelf()
                .As<ISlot356EndDoubleRsWinProcessor>();

            // Counter data providers wrap the per-side engine providers named by the constants.
            builder.RegisterType<Slot356CounterDataProvider>()
                .WithParameter(
                    ResolvedParameter.ForNamed<DefaultModeEnginesProvider>($"{nameof(DoubleReSpinsLeftEngineProvider)}"))
                .Named<Slot356CounterDataProvider>("left")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356CounterDataProvider>()
                .WithParameter(
                    ResolvedParameter.ForNamed<DefaultModeEnginesProvider>($"{nameof(DoubleReSpinsRightEngineProvider)}"))
                .Named<Slot356CounterDataProvider>("right")
                .InstancePerLifetimeScope();

            // Each counter controller pairs its side's data provider with that side's UI
            // controller.
            builder.RegisterType<Slot356BonusReelCounterController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356CounterDataProvider>("left"))
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356BonusReelUiController>("left"))
                .Named<Slot356BonusReelCounterController>("left")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356BonusReelCounterController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356CounterDataProvider>("right"))
                .WithParameter(
                    ResolvedParameter.ForNamed<Slot356BonusReelUiController>("right"))
                .Named<Slot356BonusReelCounterController>("right")
                .InstancePerLifetimeScope();

            // Counter aggregation takes the left controller and then the right one.
            builder.Register(
                    c => new Slot356BonusReelCounterAggregationController(
                        c.ResolveNamed<Slot356BonusReelCounterController>("left"),
                        c.ResolveNamed<Slot356BonusReelCounterController>("right"))).InstancePerLifetimeScope();

            // Bonus reel aggregation over the two facades, left then right. It has no lifetime
            // call, so each resolution builds a new aggregation over the scope's facades.
            builder.Register(
                    c => new Slot356BonusReelAggregationController(
                        c.ResolveNamed<Slot356BonusReelControllerFacade>("left"),
                        c.ResolveNamed<Slot356BonusReelControllerFacade>("right")));

            // A second pair of DefaultModeEnginesProvider instances built from the same slot ids
            // but stored under the plain names left and right. Here Slot356SlotSwitcherConfig
            // fills the parameter that the pair above fills with ISlotSwitcherEngineConfig, so it
            // must be assignable to that parameter type.
            builder.Register(
                    c => new DefaultModeEnginesProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotLeftId,
                        c.Resolve<Slot356SlotSwitcherConfig>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        c.Resolve<IResponseProvider<SpinResponse>>())
                )
               .Named<DefaultModeEnginesProvider>("left")
               .InstancePerLifetimeScope();

            builder.Register(
                    c => new DefaultModeEnginesProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotRightId,
                        c.Resolve<Slot356SlotSwitcherConfig>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiEngineReelMapping>(),
                        c.Resolve<IResponseProvider<SpinResponse>>())
                )
               .Named<DefaultModeEnginesProvider>("right")
               .InstancePerLifetimeScope();

            // The engine aggregation takes the provider named RegularReSpinsEngineProvider, then
            // right, then left from the plainly named pair.
            builder.Register(
                c => new DefaultModeEngineAggregationProvider(
                        c.ResolveNamed<DefaultModeEnginesProvider>(RegularReSpinsEngineProvider),
                        c.ResolveNamed<DefaultModeEnginesProvider>("right"),
                        c.ResolveNamed<DefaultModeEnginesProvider>("left"))
                )
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Sticky icon parts: the double counter UI, position calculator and reel engines
        /// controller, the per-reel sticky controllers, and then the main sticky controller with
        /// its data and price providers.
        /// </summary>
        private void RegisterSticky(ContainerBuilder builder)
        {
            // The double counter UI controller and the position calculator are per-scope. The
            // calculator is reachable only through ISlotStickyPositionCalculator.
            builder.RegisterType<Slot356DoubleCounterUiController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot356StickyPositionCalculator>()
                .As<ISlotStickyPositionCalculator>()
                .InstancePerLifetimeScope();

            // The reel engines controller receives the integer 15 through TypedParameter, which
            // fills its int constructor parameter.
            builder.RegisterType<Slot356RsReelEnginesController>()
                .WithParameter(
                    TypedParameter.From(
                        15
                    ))
                .InstancePerLifetimeScope();

            // Registers the per-reel sticky controllers and the composite named DoubleReSpins that
            // the next registration needs.
            RegisterStickyDoubleRs(builder);

            // Built by hand so it can take the composite sticky controller named DoubleReSpins and
            // the icons by tag from Slot356StickyIconConfig. Its other arguments, including the
            // data and price providers below, come from the container by type.
            builder.Register(
                    c => new Slot356StickyIconsController(
                        c.Resolve<Slot356StickyIconsPriceProvider>(),
                        c.Resolve<ISlotSceneProvider>(),
                        c.Resolve<Slot356StickyIconConfig>().StickyIconsByTag,
                        c.Resolve<IStartGameResponseProvider>(),
                        c.Resolve<GameFeatureManager>(),
                        c.ResolveNamed<IStickyIconController>(DoubleReSpins),
                        c.Resolve<Slot356StickyIconDataProvider>(),
                        c.Resolve<IMachineOpenPopupManager>()))
                .InstancePerLifetimeScope();

            // The data provider reads the sticky icon ids from Slot356IconsConfig and uses both
            // the spin response provider and the start game response provider.
            builder.Register(c => new Slot356StickyIconDataProvider(
                    c.Resolve<Slot356IconsConfig>().AllStickyIconsIds,
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IStartGameResponseProvider>()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356StickyIconsPriceProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Double re-spins slot parts. Start and stop providers come in left and right versions
        /// that differ only in the slot id read from Slot356SlotSwitcherConfig and their name.
        /// </summary>
        private void RegisterDoubleRs(ContainerBuilder builder)
        {
            builder.RegisterType<Slot356DoubleRsWinAmountController>().InstancePerLifetimeScope();

            // MultipleSlotActionExecutionController gets the frame pulse and the stop providers,
            // right first and then left.
            builder.Register(c => new MultipleSlotActionExecutionController(c.Resolve<IFramePulse>(),
                    c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopSlotRight)}"),
                    c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopSlotLeft)}"))
                )
                .InstancePerLifetimeScope();

            // Each stop provider takes its slot id, the condition provider, the shared engine, the
            // RegularSounds sound model, the whole switcher config and the multi-engine response
            // holder.
            builder.Register(
                    c => new Slot356DoubleReSpinsSlotStopActionProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotLeftId,
                        c.Resolve<IConditionProvider>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.ResolveKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.RegularSounds)}"),
                        c.Resolve<Slot356SlotSwitcherConfig>(),
                        c.Resolve<IMultiEngineResponseHolder>())
                    )
               .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopSlotLeft)}")
               .InstancePerLifetimeScope();

            builder.Register(
                    c => new Slot356DoubleReSpinsSlotStopActionProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotRightId,
                        c.Resolve<IConditionProvider>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.ResolveKeyed<IReelSoundModel>($"{nameof(Slot317ReelSoundModel.RegularSounds)}"),
                        c.Resolve<Slot356SlotSwitcherConfig>(),
                        c.Resolve<IMultiEngineResponseHolder>())
                    )
               .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStopSlotRight)}")
               .InstancePerLifetimeScope();

            // The start controller takes the start providers in the same right-then-left order as
            // the stop controller.
            builder.Register(
                    c => new Slot356DoubleReSpinsStartActionController(c.Resolve<IFramePulse>(),
                        c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartSlotRight)}"),
                        c.ResolveNamed<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartSlotLeft)}")
                    )
                )
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleReSpinsStartConditionalController>().InstancePerLifetimeScope();

            // Start providers take the slot id, the condition provider, the engine, the multi-game
            // config, the switcher config and the reels lines object.
            builder.Register(c => new Slot356DoubleReSpinsSlotStartActionProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotRightId,
                        c.Resolve<IConditionProvider>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiGameConfig>(),
                        c.Resolve<Slot356SlotSwitcherConfig>(),
                        c.Resolve<IMultiEngineReelsLinesObject>())
                    )
                .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartSlotRight)}")
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot356DoubleReSpinsSlotStartActionProvider(
                        c.Resolve<Slot356SlotSwitcherConfig>().DoubleReSpinsSlotLeftId,
                        c.Resolve<IConditionProvider>(),
                        c.Resolve<IMultiReelEngine>(),
                        c.Resolve<IMultiGameConfig>(),
                        c.Resolve<Slot356SlotSwitcherConfig>(),
                        c.Resolve<IMultiEngineReelsLinesObject>())
                    )
                .Named<ISlotActionProvider<string>>($"{nameof(ActionProviders.DoubleReSpinsStartSlotLeft)}")
                .InstancePerLifetimeScope();

            // Dragon animation UI and logic controllers are plain per-scope types resolved by
            // type.
            builder.RegisterType<Slot356DragonAnimationUiController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DragonAnimationController>()
                .InstancePerLifetimeScope();
        }


        /// <summary>
        /// Each listed reel, 5, 6, 7, 9, 10 and 11, gets a movement controller and a sticky reel
        /// controller. The reel number is the int for DefaultStickyIconsReelController, appears in
        /// the holder name icons_holder_N and is the name that links the pair, so all three must
        /// change together.
        /// </summary>
        private void RegisterStickyDoubleRs(ContainerBuilder builder)
        {
            // TypedParameter matches by type, so 0 fills the movement controller's int parameter
            // and the holder text fills its string parameter.
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(TypedParameter.From($"icons_holder_{5}"))
                .Named<IIconMovementController>($"{5}")
                .InstancePerLifetimeScope();

            // The int parameter gets 5, and the movement controller is resolved by the name 5.
            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(5))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>($"{5}"))
                .InstancePerLifetimeScope();

            // From reel 6 on, the movement controllers use Autofac's default lifetime, so each
            // resolution by name creates a new instance.
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(TypedParameter.From($"icons_holder_{6}"))
                .Named<IIconMovementController>($"{6}");

            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(6))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>($"{6}"))
                .InstancePerLifetimeScope();


            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(TypedParameter.From($"icons_holder_{7}"))
                .Named<IIconMovementController>($"{7}");

            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(7))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>($"{7}"))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(TypedParameter.From($"icons_holder_{9}"))
                .Named<IIconMovementController>($"{9}");

            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(9))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>($"{9}"))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(TypedParameter.From($"icons_holder_{10}"))
                .Named<IIconMovementController>($"{10}");

            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(10))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>($"{10}"))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(TypedParameter.From($"icons_holder_{11}"))
                .Named<IIconMovementController>($"{11}");

            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(11))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>($"{11}"))
                .InstancePerLifetimeScope();

            // The composite is exposed as itself and under the name DoubleReSpins, which the
            // sticky icons controller resolves. It uses Autofac's default lifetime, a new instance
            // per resolution.
            builder.RegisterType<DefaultStickyIconsCompositeReelController>()
                .AsSelf()
                .Named<IStickyIconController>(DoubleReSpins);
        }

        /// <summary>
        /// Names for the action provider registrations. nameof makes each value equal to its
        /// identifier, and the code above also refers to them through nameof, so renaming a
        /// constant renames both sides of each link.
        /// </summary>
        public class ActionProviders
        {
            public const string StartReSpin = nameof(StartReSpin);
            public const string StopReSpin = nameof(StopReSpin);
            public const string StopReSpinTrigger = nameof(StopReSpinTrigger);
            public const string StartBonusReel = nameof(StartBonusReel);

            public const string DoubleReSpinsStartSlotLeft = nameof(DoubleReSpinsStartSlotLeft);
            public const string DoubleReSpinsStartSlotRight = nameof(DoubleReSpinsStartSlotRight);
            public const string DoubleReSpinsStopSlotLeft = nameof(DoubleReSpinsStopSlotLeft);
            public const string DoubleReSpinsStopSlotRight = nameof(DoubleReSpinsStopSlotRight);

            public const string DoubleReSpinsStartBonusLeft = nameof(DoubleReSpinsStartBonusLeft);
            public const string DoubleReSpinsStartBonusRight = nameof(DoubleReSpinsStartBonusRight);
            public const string DoubleReSpinsStopBonusLeft = nameof(DoubleReSpinsStopBonusLeft);
            public const string DoubleReSpinsStopBonusRight = nameof(DoubleReSpinsStopBonusRight);
        }

        /// <summary>
        /// Names for the worker registrations. The class is private, so only this module binds or
        /// resolves these workers by name.
        /// </summary>
        private class Workers
        {
            public const string SlotStop = nameof(SlotStop);
            public const string BeginReSpins = nameof(BeginReSpins);
            public const string EndReSpins = nameof(EndReSpins);
            public const string RespinPreProcess = nameof(RespinPreProcess);
            public const string RespinProcess = nameof(RespinProcess);
            public const string RespinsRecovery = nameof(RespinsRecovery);
            public const string RespinsRetrigger = nameof(RespinsRetrigger);
        }

        /// <summary>
        /// Name of the composite sticky controller, shared by its registration and by the sticky
        /// icons controller.
        /// </summary>
        public const string DoubleReSpins = nameof(DoubleReSpins);

        /// <summary>
        /// Names for DefaultModeEnginesProvider registrations. They are public so other code can
        /// register or resolve providers under the same names.
        /// </summary>
        public const string DoubleReSpinsLeftEngineProvider = nameof(DoubleReSpinsLeftEngineProvider);
        public const string DoubleReSpinsRightEngineProvider = nameof(DoubleReSpinsRightEngineProvider);
        public const string RegularReSpinsEngineProvider = nameof(RegularReSpinsEngineProvider);
    }
}
