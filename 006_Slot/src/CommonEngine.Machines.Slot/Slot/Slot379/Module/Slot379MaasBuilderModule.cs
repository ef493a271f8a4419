/*
 * Registers with Autofac the services, workers and controllers the Slot379 game uses, layered over
 * the base multi-engine registrations and several feature modules. Load first brings in the
 * modules, then calls the private Register methods, each of which covers one concern such as
 * configuration, reel engine, anticipation, footer, workers, transitions or sounds. Workers and
 * action providers are registered under the string names held in the nested classes. Transition
 * and state controllers look them up by those names, so the spin flow is wired as state-machine
 * transitions and states, each bound to a worker. Most registrations are one instance per lifetime
 * scope, so a named worker that several composites resolve, such as SlotStopWorker, is the same
 * object within a scope.
 */
namespace TelmeRia.Slot.Slot.Slot379.Module
{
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
    using TelmeRia.Shared.Maas.Common;
    using TelmeRia.Shared.Maas.Modules;
    using TelmeRia.Shared.Maas.Request.DtoConfiguration;
    using TelmeRia.Shared.Popups.Jackpot.Mapping;
    using TelmeRia.Shared.Popups.Paytable;
    using TelmeRia.Shared.Popups.StartSlot;
    using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
    using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
    using TelmeRia.Shared.Slot;
    using TelmeRia.Shared.Slot.Anticipation;
    using TelmeRia.Shared.Slot.Anticipation.Calculator;
    using TelmeRia.Shared.Slot.Anticipation.Config;
    using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
    using TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors;
    using TelmeRia.Shared.Slot.Common.Environment;
    using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
    using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine.Maas;
    using TelmeRia.Shared.Slot.Components.MovableIcons;
    using TelmeRia.Shared.Slot.Components.Sku;
    using TelmeRia.Shared.Slot.Components.Sounds;
    using TelmeRia.Shared.Slot.Components.StickyIcons;
    using TelmeRia.Shared.Slot.Config.NRE;
    using TelmeRia.Shared.Slot.EnvironmentComponents;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.Footer.Worker;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.MultiEngine.IconModel;
    using TelmeRia.Shared.Slot.SlotCommon;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
    using TelmeRia.Shared.Slot.SlotEventSenders;
    using TelmeRia.Shared.Slot.SoundsComponents;
    using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.Common.Infra;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Components.LandingAnimator;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.ReelNetAPI;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Slot.SoundsComponents;
    using TelmeRia.Slot.Slot.Slot277.Footer;
    using TelmeRia.Slot.Slot.Slot277.StartPopup;
    using TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger;
    using TelmeRia.Slot.Slot.Slot355;
    using TelmeRia.Slot.Slot.Slot355.Animations.Workers;
    using TelmeRia.Slot.Slot.Slot355.Configs;
    using TelmeRia.Slot.Slot.Slot355.Features.ReelEngine;
    using TelmeRia.Slot.Slot.Slot379.ActionProviders;
    using TelmeRia.Slot.Slot.Slot379.Api.ApiService;
    using TelmeRia.Slot.Slot.Slot379.Conditions;
    using TelmeRia.Slot.Slot.Slot379.Configs;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Configuration;
    using TelmeRia.Slot.Slot.Slot379.Features.Anticipator;
    using TelmeRia.Slot.Slot.Slot379.Features.Background;
    using TelmeRia.Slot.Slot.Slot379.Features.Footer;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.ReTrigger;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame.Workers;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Workers;
    using TelmeRia.Slot.Slot.Slot379.Features.Jackpots;
    using TelmeRia.Slot.Slot.Slot379.Features.Landing;
    using TelmeRia.Slot.Slot.Slot379.Features.LevelExperience;
    using TelmeRia.Slot.Slot.Slot379.Features.ShapeGuaranteed;
    using TelmeRia.Slot.Slot.Slot379.Features.ViewReels;
    using TelmeRia.Slot.Slot.Slot379.Model;
    using TelmeRia.Slot.Slot.Slot379.Providers;
    using TelmeRia.Slot.Slot.Slot379.Providers.FreeSpins;
    using TelmeRia.Slot.Slot.Slot379.Providers.Spin;
    using TelmeRia.Slot.Slot.Slot379.Providers.StartGame;
    using TelmeRia.Slot.Slot.Slot379.Sounds;
    using TelmeRia.Slot.Slot.Slot379.Sounds.Workers;

    /// <summary>
    /// When a service is registered more than once, Autofac resolves the last registration unless
    /// PreserveExistingDefaults is used. The order of the calls below therefore decides which
    /// implementation wins.
    /// </summary>
    public class Slot379MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Names under which workers are registered as IWorker; composites and controllers resolve
        /// them by these strings. If two registrations share a name, the later one is the one
        /// resolved. The class is public, so code outside this module can resolve the same names.
        /// </summary>
        public static class Workers
        {
            public const string SlotStartWorker = "SlotStartWorker";
            public const string SlotStopWorker = "SlotStopWorker";
            public const string FreeSpinsShapesWorker = "FreeSpinsShapesWorker";
            public const string FreeSpinsEndWorker = "FreeSpinsEndWorker";
            public const string TransitionToFreeSpinsWorker = "TransitionToFreeSpinsWorker";
            public const string FreeSpinsRecoveryWorker = "FreeSpinsRecoveryWorker";
            public const string ScatterCompositeWorker = "ScatterCompositeWorker";
            public const string FreeSpinsReTriggerWorker = "FreeSpinsReTriggerWorker";
            public const string FreeSpinCounterWorker = "FreeSpinCounterWorker";
            public const string PostSlotStopWorker = "PostSlotStopWorker";
            public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
            public const string FreeSpinsCompositeStartWorker = "FreeSpinsCompositeStartWorker";
            public const string FreeSpinsCompositeWorker = "FreeSpinsCompositeWorker";
            public const string EndFreeSpinPopupWithFooterUpdateWorker = "EndFreeSpinPopupWithFooterUpdateWorker";
            public const string ShapeGuaranteeWorker = "ShapeGuaranteeWorker";
            public const string StartNewSuperFreeSpinWorker = "StartNewSuperFreeSpinWorker";
            public const string MoveAnticipatorWorker = "MoveAnticipatorWorker";
            /// <summary>
            /// Registered in RegisterSounds, but resolved by the end-of-free-spins composite in
            /// RegisterWorkers.
            /// </summary>
            public static string EndFreeSpinsBackgroundMusicWorker = "EndFreeSpinsBackgroundMusicWorker";
        }

        /// <summary>
        /// Keys for the named ISlotActionProvider registrations that the start and stop
        /// SlotActionWorkers receive as their provider parameter.
        /// </summary>
        private class ActionProviders
        {
            public const string RegularSlotStopActionProvider = "RegularSlotStopActionProvider";
            public const string RegularSlotStartActionProvider = "RegularSlotStartActionProvider";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Runs the base registrations first, so any Slot379 registration made afterwards for
            // the same service becomes the default.
            base.Load(builder);

            // Sets up the dynamic-close start popup with the WhileStateAction closing structure.
            // The next line supplies the Slot277 validator as its IStartSlotPopupValidator.
            builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.WhileStateAction));
            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<TelmeRia.Slot.Slot.Slot379.Module.Slot379MaasModule>();

            builder.RegisterModule<PaytableModule>();
            // No lifetime is given, so each resolve creates a new controller. ExternallyOwned
            // stops Autofac from disposing it when the scope ends, which leaves disposal to
            // whoever holds it.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                   .As<PaytablePopupController>()
                   .ExternallyOwned();

            builder.RegisterType<Slot379ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379BackgroundController>()
                   .InstancePerLifetimeScope();

            builder.RegisterModule<Slot379StateMachineModule>();
            builder.RegisterModule<Slot379FreeSpinsModule>();

            builder.RegisterModule<Slot379AlbumModule>();
            builder.RegisterModule<Slot379WatermarksModule>();
            builder.RegisterModule<Slot379FakeReelsModule>();
            builder.RegisterModule<Slot379JackpotModule>();

            // The order of these calls does not constrain the lambdas inside them, which resolve
            // their dependencies only when first resolved. For example, FreeSpinsCompositeWorker
            // names ShapeGuaranteeWorker, which is registered further down in RegisterWorkers. The
            // end-popup composite uses EndFreeSpinsBackgroundMusicWorker, which only
            // RegisterSounds registers.
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterReelEngine(builder);
            RegisterLandingAnimators(builder);
            RegisterDecorators(builder);
            RegisterAnticipation(builder);
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            RegisterWorkers(builder);
            RegisterActionProviders(builder);
            RegisterTransitions(builder);
            RegisterSounds(builder);

            builder.RegisterType<Slot379InitGameViewReelsSetterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379ViewReelsSetter>().As<ISlot379ViewReelsSetter>().InstancePerLifetimeScope();
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // Makes the multi-engine variant the DefaultIconModelComponent, replacing any earlier
            // default for that service.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();

            // A delegate registration, so the four fixed strings go straight into the constructor
            // rather than being chosen by Autofac.
            builder.Register(c => new CustomBackgroundComponent("game", "baseGame", "freeSpins", "respin")).InstancePerLifetimeScope();

            builder.RegisterType<Slot379LevelExperienceComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379LevelUpdateProcessorStrategy>().As<ILevelUpdateProcessorStrategy>().InstancePerLifetimeScope();

            builder.RegisterType<Slot355ReelEngineHelper>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot277PopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();

            // Resolving MaasFreeSpinsSkuFeatureListenerComponent now yields the Slot379
            // jackpot-updating component.
            builder.RegisterType<Slot379FreeSpinsSkuJackpotsUpdateComponent>().As<MaasFreeSpinsSkuFeatureListenerComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each worker is a named IWorker; composites built by delegates fetch their children by
        /// name when the composite is first resolved in a scope. If a name has no registration,
        /// that resolve throws instead of failing at build time.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The same SlotActionWorker type is registered twice, differing only in which named
            // action provider fills its ISlotActionProvider parameter. ForKeyed with a string key
            // matches a Named registration, because Autofac names are string keys.
            builder.RegisterType<SlotActionWorker>()
                   .Named<IWorker>(Workers.SlotStartWorker)
                   .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider))
                   .InstancePerLifetimeScope();

            builder.RegisterType<SlotActionWorker>()
                   .Named<IWorker>(Workers.SlotStopWorker)
                   .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(ActionProviders.RegularSlotStopActionProvider))
                   .InstancePerLifetimeScope();

            // The win-lines animation worker comes from the Slot355 feature set. It is also
            // resolved by the literal "WinLinesAnimationWorker" in RegisterTransitions, so that
            // literal must stay equal to this constant.
            builder.RegisterType<Slot355WinLinesWorker>()
                   .Named<IWorker>(Workers.WinLinesAnimationWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379FreeSpinShapesWorker>()
                   .Named<IWorker>(Workers.FreeSpinsShapesWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379MoveAnticipatorWorker>()
                   .Named<IWorker>(Workers.MoveAnticipatorWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379ExtraFreeSpinCounterWorker>()
                   .Named<IWorker>(Workers.FreeSpinCounterWorker)
                   .InstancePerLifetimeScope();

            // Gets the free-spin stop chain, in this order: footer to busy, slot stop, re-trigger,
            // shape guarantee, free-spin counter, shapes and anticipator move. Its SlotStopWorker
            // is the same scope instance the regular MakeRequest-to-Stop transitions use.
            // RegisterTransitions binds this composite to the free-spin MakeRequest-to-Stop
            // transition.
            builder.Register(c => new CompositeSeriesWorker(
                   c.Resolve<FooterToBusySpinWorker>(),
                   c.ResolveNamed<IWorker>(Workers.SlotStopWorker),
                   c.ResolveNamed<IWorker>(Workers.FreeSpinsReTriggerWorker),
                   c.ResolveNamed<IWorker>(Workers.ShapeGuaranteeWorker),
                   c.ResolveNamed<IWorker>(Workers.FreeSpinCounterWorker),
                   c.ResolveNamed<IWorker>(Workers.FreeSpinsShapesWorker),
                   c.ResolveNamed<IWorker>(Workers.MoveAnticipatorWorker)))
                   .Named<IWorker>(Workers.FreeSpinsCompositeWorker)
                   .InstancePerLifetimeScope();

            // Runs on the RegularSpin-to-Idle transition, made of footer to idle, watermark
            // collecting and win lines. "WatermarksCollectingWorker" is a literal name that this
            // module never registers, so it must exist elsewhere in the container.
            builder.Register(c => new CompositeSequenceWorker(
                   c.Resolve<FooterToIdleSpinWorker>(),
                   c.ResolveNamed<IWorker>("WatermarksCollectingWorker"),
                   c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker)))
                   .Named<IWorker>(Workers.PostSlotStopWorker)
                   .InstancePerLifetimeScope();

            // One instance per scope is shared by two state controllers: "IsEndSuperFreeSpins"
            // below and "EndOfFreeSpins" in RegisterTransitions. It chains the footer busy-stop
            // update, the end-free-spins popup and the background music worker.
            builder.Register(c => new CompositeSeriesWorker(
                              c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                              c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
            c.ResolveNamed<IWorker>(Workers.EndFreeSpinsBackgroundMusicWorker)))
                   .Named<IWorker>(Workers.EndFreeSpinPopupWithFooterUpdateWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379FreeSpinsEndWorker>()
                   .Named<IWorker>(Workers.FreeSpinsEndWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379FreeSpinRecoveryWorker>()
                   .Named<IWorker>(Workers.FreeSpinsRecoveryWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379TransitionToFreeSpinsWorker>()
                   .Named<IWorker>(Workers.TransitionToFreeSpinsWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379ShapeGuaranteedWorker>()
                   .Named<IWorker>(Workers.ShapeGuaranteeWorker)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379FreeSpinsReTriggerWorker>()
                   .Named<IWorker>(Workers.FreeSpinsReTriggerWorker)
                   .InstancePerLifetimeScope();

            // The StartNewSuperFreeSpinWorker name is backed by the Slot379FreeSpinsResetWorker
            // type.
            builder.RegisterType<Slot379FreeSpinsResetWorker>()
                   .Named<IWorker>(Workers.StartNewSuperFreeSpinWorker)
                   .InstancePerLifetimeScope();

            // Binds that worker to the state named "IsBeginSuperFreeSpins". Every
            // WorkerStateMachineController registration adds one more
            // IStateMachineStateController. Resolving IEnumerable of that service yields all of
            // them, while a single resolve yields only the last one registered.
            builder.RegisterType<WorkerStateMachineController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StartNewSuperFreeSpinWorker))
                   .WithParameter(TypedParameter.From("IsBeginSuperFreeSpins"))
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope();

            // Calling InstancePerLifetimeScope before WithParameter changes nothing, because
            // fluent registration settings apply regardless of call order.
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpinPopupWithFooterUpdateWorker))
                   .WithParameter(TypedParameter.From("IsEndSuperFreeSpins"));
        }

        private void RegisterFooter(ContainerBuilder builder)
        {
            // Only one FooterComponent is exposed: the Slot379 game-state-machine footer wrapping
            // the total-win-without-lines footer.
            builder.RegisterType<Slot379FooterWithGameStateMachine<Slot379FooterWithTotalWinWithoutLines>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot379FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            // A single registration exposed as two services, so the concrete type and
            // TotalWinAnimationComponentNew resolve to the same instance within a scope.
            builder.RegisterType<Slot379TotalWinAnimationComponentNew>()
                   .AsSelf()
                   .As<TotalWinAnimationComponentNew>()
                   .InstancePerLifetimeScope();
        }

        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // The draw-order component receives the PriorityIconIds list from the resolved
            // Slot379IconsConfig when it is created.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot379IconsConfig>();
                var icons = config.PriorityIconIds;
                return new MultiEngineIconsDrawOrderComponent(icons);
            })
                   .InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
            // The predicate matches every constructor parameter whose declared type is exactly
            // IList<int> and fills it with ScatterIcons; other parameters come from the container.
            // A parameter typed List<int> or IEnumerable<int> would not match.
            builder.RegisterType<AnticipationController>()
                   .WithParameter(new ResolvedParameter(
                       (p, c) => p.ParameterType == typeof(IList<int>),
                       (p, c) => c.Resolve<Slot379IconsConfig>().ScatterIcons))
                   .As<IAnticipationController>()
                   .InstancePerLifetimeScope();

            // Exposed only as IReelAnticipatorFactory, with the same scatter-icon parameter rule
            // as the controller above.
            builder.RegisterType<Slot379AnticipatorFactory>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot379IconsConfig>().ScatterIcons)
                )
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();

            // This is a separate registration of the concrete type. Within one scope, resolving
            // IReelAnticipatorFactory and resolving Slot379AnticipatorFactory therefore give two
            // distinct instances.
            builder.RegisterType<Slot379AnticipatorFactory>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot379IconsConfig>().ScatterIcons)
                )
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot379AnticipatorHolder>().InstancePerLifetimeScope();
        }

        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // The start provider reached through the RegularSlotStartActionProvider name. It uses
            // the named sticky controller and movement controller, with the RegularSounds sound
            // model.
            builder.RegisterType<Slot379RegularSlotStartActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider)
                   .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("FreeSpinStickyAnticipatorController"))
                   .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>("FreeSpinAnticipatorMovement"))
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                   .InstancePerLifetimeScope();

            // Registered both by name and under the SpinType.Regular key. Because it is one
            // registration, both lookups return the same instance within a scope.
            builder.RegisterType<Slot379RegularSlotStopActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.RegularSlotStopActionProvider)
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                   .Keyed<ISlotActionProvider>(SpinType.Regular)
                   .InstancePerLifetimeScope();

            // The only ISlotActionProvider<WinLineActionType> registered here; it plays through
            // the RegularSounds model.
            builder.RegisterType<Slot379RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                ;

            // Reuses the start provider's name with the FreeSpinsSounds model.
            // PreserveExistingDefaults keeps the RegularSounds registration above as the one a
            // single lookup by this name returns. This variant appears only when every
            // registration under the name is enumerated.
            builder.RegisterType<Slot379RegularSlotStartActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider)
                   .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("FreeSpinStickyAnticipatorController"))
                   .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>("FreeSpinAnticipatorMovement"))
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                   .PreserveExistingDefaults()
                   .InstancePerLifetimeScope();

            // Because of PreserveExistingDefaults, the name still resolves to the RegularSounds
            // stop provider. The SpinType.FreeSpins key, used only here, returns this
            // FreeSpinsSounds variant.
            builder.RegisterType<Slot379RegularSlotStopActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.RegularSlotStopActionProvider)
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                   .Keyed<ISlotActionProvider>(SpinType.FreeSpins)
                   .PreserveExistingDefaults()
                   .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each WorkerTransitionController pairs a worker with a TransitionIndex built from a
        /// transition type and its source and target state names. Every registration adds another
        /// ITransitionController to the set.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStartWorker))
                   .WithParameter(
                       TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                   .InstancePerLifetimeScope();

            // MakeRequest to Stop is registered twice, once for the regular-spin transition type
            // and once for the scatter type. Both bind the same scope instance of SlotStopWorker.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStopWorker))
                   .WithParameter(
                       TypedParameter.From(
                           TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest",
                               "Stop")))
                   .InstancePerLifetimeScope();


            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStopWorker))
                   .WithParameter(
                       TypedParameter.From(
                           TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest",
                               "Stop")))
                   .InstancePerLifetimeScope();

            // Register composite Series worker
            builder.Register(c => new CompositeSeriesWorker(
                c.ResolveNamed<IWorker>("WatermarksCollectingWorker"),
                c.ResolveNamed<IWorker>("WinLinesAnimationWorker"))).Named<IWorker>("FreeSpinsCompositeStartWorker")
                .InstancePerLifetimeScope();

            // Binds the post-stop sequence from RegisterWorkers (footer to idle, watermarks, win
            // lines) to RegularSpin to Idle.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.PostSlotStopWorker))
                   .WithParameter(
                       TypedParameter.From(
                           TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                   .InstancePerLifetimeScope();

            // Free spins start through the same SlotStartWorker instance as Idle to MakeRequest.
            // Its provider, resolved by name, is the RegularSounds start provider.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStartWorker))
                   .WithParameter(
                       TypedParameter.From(TransitionIndex.FromType<FreeSpinToMakeRequest>("FreeSpin",
                           "MakeRequest")))
                   .InstancePerLifetimeScope();

            // Free-spin stops use the composite chain from RegisterWorkers rather than
            // SlotStopWorker alone.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsCompositeWorker))
                   .WithParameter(
                       TypedParameter.From(
                           TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest",
                               "Stop")))
                   .InstancePerLifetimeScope();

            // Binds the worker registered under the literal "Footer_UpdateState_ToBusySpin" to
            // Stop to FreeSpin. This module does not register that name itself.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("Footer_UpdateState_ToBusySpin"))
                   .WithParameter(
                       TypedParameter.From(
                           TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                   .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsEndWorker))
                   .WithParameter(
                       TypedParameter.From(
                           TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop",
                               "EndOfFreeSpins")))
                   .InstancePerLifetimeScope();

            // Binds the recovery worker to InitGame to FreeSpinRecovery, the transition taken out
            // of the InitGame state.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRecoveryWorker))
                   .WithParameter(
                       TypedParameter.From(
                           TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame",
                               "FreeSpinRecovery")))
                   .InstancePerLifetimeScope();

            // Uses FreeSpinsCompositeStartWorker, which is registered just above under the literal
            // "FreeSpinsCompositeStartWorker". That literal has to equal the Workers constant, or
            // this resolve throws.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsCompositeStartWorker))
                   .WithParameter(
                       TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop",
                           "Scatter")))
                   .InstancePerLifetimeScope();

            // Gets the Scatter state's work: footer to busy, the trigger-free-spins popup, then
            // the transition to free spins.
            builder.Register(c => new CompositeSeriesWorker(
                       c.Resolve<FooterToBusySpinWorker>(),
                       c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                       c.ResolveNamed<IWorker>(Workers.TransitionToFreeSpinsWorker)))
                   .Named<IWorker>(Workers.ScatterCompositeWorker)
                   .InstancePerLifetimeScope();

            // Binds the scatter composite to the state named "Scatter".
            builder.RegisterType<WorkerStateMachineController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ScatterCompositeWorker))
                   .WithParameter(TypedParameter.From("Scatter"))
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope();

            // Reuses the end-popup composite from RegisterWorkers for the "EndOfFreeSpins" state,
            // sharing its scope instance with the "IsEndSuperFreeSpins" controller.
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpinPopupWithFooterUpdateWorker))
                   .WithParameter(TypedParameter.From("EndOfFreeSpins"));
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();

            // Resolving SpinSoundModelsComponent yields the Slot379 sound models component.
            builder.RegisterType<Slot379SoundModelsComponent>().As<SpinSoundModelsComponent>().InstancePerLifetimeScope();

            // Supplies the EndFreeSpinsBackgroundMusicWorker name that the end-popup composite in
            // RegisterWorkers resolves.
            builder.RegisterType<Slot379FreeSpinsBackgroundMusicWorker>()
                .Named<IWorker>(Workers.EndFreeSpinsBackgroundMusicWorker)
                .InstancePerLifetimeScope();
        }

        private void RegisterDecorators(ContainerBuilder builder)
        {
            // Registered only as its concrete type, so it is reached solely through the decorator
            // below.
            builder.RegisterType<MaasSpinRequestor>()
                   .InstancePerLifetimeScope();

            // Wraps MaasSpinRequestor and is exposed as ISpinRequestor<SpinResponse>, so anyone
            // resolving that interface gets the decorator. The engine index comes from
            // ISlot355ParamsConfig, which RegisterConfiguration maps to Slot379ParamsConfig.
            builder.Register(c => new MultiEngineDecoratorSpinRequestor(
                c.Resolve<MaasSpinRequestor>(),
                c.Resolve<IMultiEngineResponseHolder>(),
                c.Resolve<IMultiEngineReelMapping>(),
                c.Resolve<IMultiReelEngine>(),
                c.Resolve<IMultiEngineSlotParams>(),
                c.Resolve<IResponseProvider<SpinResponse>>(),
                c.Resolve<ISlot355ParamsConfig>().AnimEngineIndex))
                   .As<ISpinRequestor<SpinResponse>>()
                   .InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            // Union against an empty list copies ScatterIcons and drops duplicates while keeping
            // their first order; for example, 12, 12, 13 becomes 12, 13. The four strings are
            // passed unchanged as fixed constructor arguments.
            builder.Register(c => new LandedIconComponent(new List<int>()
                            .Union(c.Resolve<Slot379IconsConfig>().ScatterIcons).ToList(), "anim", "anticipation", "transition", "dimmed"))
                   .InstancePerLifetimeScope();

            // No lifetime is given, so Autofac's default applies and each resolve creates a new
            // dimmer. It is registered only as its own type.
            builder.Register(c => new Slot305IconsDimmer(
                c.Resolve<IMultiIconModel>(),
                0,
                c.Resolve<Slot379IconsConfig>().ScatterIcons.ToArray()));

            // Exposed as ILandingAnimator and built from the spin model provider, the params
            // config, the icon config and the slot state. The boolean, the number and the
            // five-entry array are fixed literal arguments.
            builder.Register(c => new Slot379ParametricLandingAnimationComponent(
                   c.Resolve<IResponseProvider<Slot379MaasSpinModel>>(),
                   c.Resolve<ISlot355ParamsConfig>(),
                   c.Resolve<Slot379IconsConfig>(),
                   c.Resolve<ISlotStateProvider>(),
                   c.Resolve<Slot379IconsConfig>().LandingAnimatedEnginesIndexes,
                   false, 3, new[] {1, 1, 1, 1, 1},
                   c.Resolve<Slot379IconsConfig>().ScatterIcons.ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            // A single registration exposed as both the concrete type and ISlot355ParamsConfig, so
            // both share one instance per scope.
            builder.RegisterType<Slot379ParamsConfig>().AsSelf().As<ISlot355ParamsConfig>().InstancePerLifetimeScope();

            // Loads the Slot379 main config for the slot id current at resolve time. Since it is
            // one instance per scope, the section registrations below all read the same loaded
            // object, and the load runs once per scope.
            builder.Register(c =>
            {
                var configManager = c.Resolve<ISlotConfigManager>();
                var slotIdStorage = c.Resolve<ICurrentSlotIdStorage>();
                var specialConfig = configManager.LoadCustomConfig<Slot379MainConfig>(slotIdStorage.CurrentSlotId);
                return specialConfig;
            }).InstancePerLifetimeScope();

            // OnActivated runs PostConstruction once each new instance is built, before it reaches
            // the component that asked for it.
            builder.RegisterType<Slot379SlotParams>()
                   .As<IGraphicsSlotParams>()
                   .InstancePerLifetimeScope()
                   .OnActivated(h => h.Instance.PostConstruction());

            // Each delegate here exposes one section of the main config as its own service, so
            // consumers can depend on a section without resolving Slot379MainConfig.
            builder.Register(c => c.Resolve<Slot379MainConfig>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot379MainConfig>().AnticipationConfig)
                   .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot379MainConfig>().AlbumConfig)
                   .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot379MainConfig>().FreeSpinsRecoverConfig)
                   .InstancePerLifetimeScope();
            // AsSelf refers to the type the delegate returns, so that config section resolves
            // under its own type and also as IJackpotPopupTypeMapping.
            builder.Register(c => c.Resolve<Slot379MainConfig>().JackpotsConfig)
                   .AsSelf()
                   .As<IJackpotPopupTypeMapping>()
                   .InstancePerLifetimeScope();
            // These two registrations reach one level deeper, into the anticipation section, for
            // the calculator config and for IAnticipationConfig.
            builder.Register(c => c.Resolve<Slot379MainConfig>().AnticipationConfig.AnticipationCalculatorConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot379MainConfig>().AnticipationConfig.AnticipationConfiguration)
                   .As<IAnticipationConfig>()
                   .InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // The concrete Slot355ParamsConfig, separate from the ISlot355ParamsConfig mapping
            // above; MaasAnimMultiReelEngineComponent below reads its engine index from this one.
            builder.RegisterType<Slot355ParamsConfig>().InstancePerLifetimeScope();

            // As a single instance, this delegate runs once in the root scope. The
            // IMultiReelEngine it returns is then the IUpdatable for the lifetime of the
            // container.
            builder.Register(c => c.Resolve<IMultiReelEngine>())
                   .As<IUpdatable>()
                   .SingleInstance();

            builder.RegisterType<Slot355ReelEngineComponent>()
                   .As<ReelEngineComponentBase>()
                   .InstancePerLifetimeScope();

            // The TypedParameter fills the renderer's string constructor parameter with
            // "lines_holder_0".
            builder.RegisterType<MultiEngineSingleCustomHolderLineRendererComponent>()
                   .As<LineRendererComponent>()
                   .WithParameter(new TypedParameter(typeof(string), "lines_holder_0"))
                   .InstancePerLifetimeScope();

            // Exposed as both its own type and IAnimMultiReelEngine from one registration, so both
            // give the same instance within a scope.
            builder.Register(c =>
                   new MaasAnimMultiReelEngineComponent(c.Resolve<IMultiReelEngine>(),
                       c.Resolve<IResponseProvider<SpinResponse>>(), c.Resolve<IMultiEngineResponseHolder>(),
                       c.Resolve<Slot355ParamsConfig>().AnimEngineIndex))
                   .AsSelf()
                   .As<IAnimMultiReelEngine>()
                   .InstancePerLifetimeScope();
        }

        private void RegisterProviders(ContainerBuilder builder)
        {
            // The provider registrar is the only IProviderRegistrar registered here; the route and
            // response providers below are registered only as their own types.
            builder.RegisterType<Slot379MaasProviderRegistrar>()
                   .As<IProviderRegistrar>()
                   .InstancePerLifetimeScope();

            // Registered as SingleInstance, so every lifetime scope shares one request DTO
            // configuration object.
            builder.RegisterType<Slot379MaasRequestDtoConfiguration>()
                   .SingleInstance()
                   .As<IMaasRequestDtoConfiguration>();

            builder.RegisterType<Slot379StartGameRouteProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379StartGameResponseProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379MaasSpinResponseProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379MaasSpinRouteProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379MaasFreeSpinRouteProvider>()
                   .InstancePerLifetimeScope();
        }
    }
}
