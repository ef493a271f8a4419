/*
 * Configures the Autofac container for machine 276 as a module layered on the multi-engine base
 * module. Load lets the base module register first, then adds configuration sections, landing
 * animators, win-line action providers, free-spin workers and condition registrars. After those
 * come the characters, start-slot controllers, footer, reel engine, animation components and the
 * spin-request pipeline. Most services are per lifetime scope, so within one scope all consumers
 * share a single machine config, condition provider and worker instance of each type. The scatter
 * state controller chains workers from several of these registrations into one ordered sequence,
 * and spin requests pass through a base requestor wrapped in three decorators.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Common;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common;
using TelmeRia.Slot.Components;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot249;
using TelmeRia.Slot.Slot.Slot276.Characters;
using TelmeRia.Slot.Slot.Slot276.Characters.Cleo;
using TelmeRia.Slot.Slot.Slot276.Characters.Frank;
using TelmeRia.Slot.Slot.Slot276.Characters.Hunter;
using TelmeRia.Slot.Slot.Slot276.Characters.WolfMan;
using TelmeRia.Slot.Slot.Slot276.Conditions;
using TelmeRia.Slot.Slot.Slot276.Footer;
using TelmeRia.Slot.Slot.Slot276.FreeSpins;
using TelmeRia.Slot.Slot.Slot276.Sounds;
using TelmeRia.Slot.Slot.Slot276.StartSlot;
using TelmeRia.Slot.Slot.Slot276.StateMachine;
using TelmeRia.Slot.Slot.Slot276.WinLines;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot125.Animations;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    /// <summary>
    /// Load only records registrations; nothing in it is constructed until a container or scope
    /// resolves a service, so the lambdas below read their dependencies at resolve time.
    /// </summary>
    public class Slot276BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Key passed to LoadCustomConfig, so the loaded Slot276Config is the one stored for
        /// machine 276.
        /// </summary>
        private static int MachineId => 276;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs before every registration below, so when a service here is also registered by
            // the base module, a single resolve returns this module's registration, while
            // collection resolves return both.
            base.Load(builder);

            // These helpers can be reordered among themselves because every lambda resolves
            // lazily; only the relative order of registrations for the same service decides which
            // one wins a single resolve.
            RegisterConfigs(builder);
            RegisterLanding(builder);
            RegisterWinLines(builder);
            RegisterFreeSpins(builder);
            RegisterConditions(builder);

            builder.RegisterType<MultiEngineAnticipatorActivatorComponent>().InstancePerLifetimeScope();

            builder.RegisterModule<PaytableModule>();

            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();

            builder.RegisterModule<Slot276ProgressiveModule>();

            builder.RegisterModule<Slot276CharacterModule>();
            builder.RegisterModule<Slot276DraculaModule>();
            builder.RegisterModule<Slot276FrankModule>();
            builder.RegisterModule<Slot276CleoModule>();
            builder.RegisterModule<Slot276WolfManModule>();
            builder.RegisterModule<Slot276HunterModule>();

            // The offset (-30, 20) and scale (1, 1.12) are fixed constructor arguments combined
            // with the resolved DeviceScreen; changing them changes the layout for this machine
            // only.
            builder.Register(c => new ScaleComponent(c.Resolve<Slots.Common.Utils.DeviceScreen>(), new Vector2D(-30, 20), new Vector2D(1f, 1.12f)))
                .InstancePerLifetimeScope();

            // ExternallyOwned means the container never disposes these instances. With no lifetime
            // given, each resolve creates a new one, and the validator type comes from the Slot277
            // namespace.
            builder.RegisterType<Slot277.StartPopup.Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().ExternallyOwned();
            builder.RegisterType<Slot276StartSlotPopupController>().ExternallyOwned();

            builder.RegisterType<Slot276StartSlotController>().As<IStartSlotPopupController>()
                .InstancePerLifetimeScope();

            // The named parameter makes StartSlotComponent receive the composite controller for
            // its IStartSlotController argument instead of any unnamed registration.
            builder.RegisterType<StartSlotComponent>().InstancePerLifetimeScope().WithParameter(
                ResolvedParameter.ForNamed<IStartSlotController>("CompositeStartSlotController")
            );

            // The composite currently wraps a single entry, the named default controller; adding
            // another start controller means adding it to this array. No lifetime is set, so each
            // resolve builds a new composite around the scoped default.
            builder.Register(c =>
                    new CompositeStartSlotController(
                        new IStartSlotController[]
                        {
                            c.ResolveNamed<IStartSlotController>("DefaultStartSlotController")
                        }
                    )
                )
                .Named<IStartSlotController>("CompositeStartSlotController");

            builder.RegisterType<DefaultStartSlotController>().Named<IStartSlotController>("DefaultStartSlotController")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276FreeSpinsEndEventSenderComponent>().InstancePerLifetimeScope();


            // Both behaviors are registered as IStateMachineBehavior, so a collection resolve
            // yields both, while a single resolve yields the one registered last.
            builder.RegisterType<Slot276GameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot276MultipleCharacterStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // Arguments are positional, so the five named conventions must stay in the order of
            // the Slot276GameStateMachineStates constructor parameters.
            builder.Register(
                    c => new Slot276GameStateMachineStates(
                        c.ResolveNamed<ISlot276CharacterNameConvention>("DraculaNameConvention"),
                        c.ResolveNamed<ISlot276CharacterNameConvention>("FrankNameConvention"),
                        c.ResolveNamed<ISlot276CharacterNameConvention>("WolfManNameConvention"),
                        c.ResolveNamed<ISlot276CharacterNameConvention>("CleoNameConvention"),
                        c.ResolveNamed<ISlot276CharacterNameConvention>("HunterNameConvention")
                    )
                ).InstancePerLifetimeScope();

            builder.RegisterType<JackpotTooltipComponent>()
                .InstancePerLifetimeScope();

            // The scatter icon list is read from the regular config once, when the component is
            // built in each scope.
            builder.Register(c =>
                    new MultiEngineIconsDrawOrderComponent(
                        c.Resolve<ISlot276RegularConfig>().ScatterIcons
                    )
                )
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot276DisableFsIndicatorWorker>().InstancePerLifetimeScope();

            builder.Register(
                    c => PostConstructionFactory.Create(() => new Slot276SlotParams())
                )
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot276FooterComponent>()
                .As<FooterComponent>().InstancePerLifetimeScope();

            // The default engine is available under its own type, while the engine below is
            // exposed only as ReelEngineComponentBase and cannot be resolved by its concrete type
            // from this registration.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot125RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot249ScatterAnimationComponent>().As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot125FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot125BonusAnimationComponent>().As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276CustomBackgroundComponent>().As<CustomBackgroundComponent>()
                .InstancePerLifetimeScope();

            // TypedParameter matches by type, so every string constructor parameter receives
            // "anim_icons_feature" and every int parameter receives 0.
            builder.RegisterType<ReelsAreaIconMovementController>().As<IIconMovementController>()
                .WithParameter(TypedParameter.From<string>("anim_icons_feature"))
                .WithParameter(TypedParameter.From<int>(0))
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();

            // Autofac applies decorators in registration order, so a resolved ISpinRequestor is
            // the scatter decorator wrapping the multi-engine decorator, which wraps the
            // modifiable decorator around SpinRequestor. Reordering these lines changes the order
            // in which each layer sees a request.
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterDecorator<Slot276DecoratorScatterSpinRequestor, ISpinRequestor<SpinResponse>>();

            // Added as one IResponseModifier; other modifiers registered elsewhere sit beside it
            // in the collection.
            builder.RegisterType<ReverseDynamicIconModifier<SpinResponse>>()
                .As<IResponseModifier<SpinResponse>>().InstancePerLifetimeScope();

            // AsSelf lets the scatter sequence resolve these workers directly, and As<IWorker>
            // adds them to the worker collection; both resolves share the one scoped instance.
            builder.RegisterType<Slot276FooterUnlockingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<FooterToBusySpinWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();

            // All workers are resolved when the controller is built and then run in the listed
            // order for the "Scatter" stage. FooterToBusySpinWorker appears twice but is one
            // scoped instance, so it runs at the start and again after the free-spin sound starts.
            // The delay and conditional workers are created with new, so they are not shared, and
            // "IsAnyFreeSpinsNext" must be a condition known to the provider built in
            // RegisterConditions.
            builder.Register(c => new WorkerStateMachineController(new CompositeSequenceWorker(
                c.Resolve<FooterToBusySpinWorker>(),
                c.Resolve<Slot276FreeSpinsStartCoinsUpdatingWorker>(),
                c.Resolve<Slot276HunterBadgeWorker>(),
                new DelayWorker(
                    c.Resolve<IFramePulse>(),
                    c.Resolve<Slot276FreeSpinsConfig>().AfterScatterDelay
                ),
                new SingleConditionalWorker(
                    c.Resolve<Slot276DisableBadgeWorker>(),
                    c.Resolve<IConditionProvider>(),
                    "IsAnyFreeSpinsNext"
                ),
                c.Resolve<Slot276TotalWinResetWorker>(),
                c.Resolve<Slot276StartFreeSpinsWorker>(),
                c.Resolve<Slot276FreeSpinBgSoundStartWorker>(),
                c.Resolve<FooterToBusySpinWorker>(),
                c.Resolve<Slot276GravestoneDisabledWorker>(),
                c.Resolve<Slot276KeysDisappearingWorker>()
            ), c.Resolve<IStageHolder>(), "Scatter")).As<IStateMachineStateController>()
                .InstancePerLifetimeScope();


            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // These two have no lifetime set, so every resolve creates a new instance.
            builder.RegisterType<Slot276AutoSpinsSoundComponent>();
            builder.RegisterType<Slot276AutoSpinsSoundController>();
        }

        /// <summary>
        /// Registers the landing pieces; the three animator registrations all expose
        /// ILandingAnimator, so consumers of the collection get each of them.
        /// </summary>
        private void RegisterLanding(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // The landing icon list comes from the free-spins config, and "anim" and
            // "anticipation" are the fixed animation names passed with it.
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot276FreeSpinsConfig>().LandingIcons, "anim",
                    "anticipation"))
                .InstancePerLifetimeScope();

            // This scatter animator passes 3 as its count argument, where the key and hunter
            // animators below pass 1; the other arguments are the same for all three.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    TypeExtensions.GetArray(0), false, 3, null,
                    c.Resolve<Slot276FreeSpinsConfig>().ScatterIcon)).As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            // ToArray copies the configured key icons into a new array for this animator.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    TypeExtensions.GetArray(0), false, 1, null,
                    c.Resolve<Slot276FreeSpinsConfig>().KeyIcons.ToArray())).As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    TypeExtensions.GetArray(0), false, 1, null,
                    c.Resolve<Slot276FreeSpinsConfig>().HunterScatterIcon)).As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each scope loads one Slot276Config, and every section below is a property read from that
        /// object, so all consumers in a scope see the same section instances.
        /// </summary>
        private void RegisterConfigs(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot276Config>(MachineId))
                .AsSelf().InstancePerLifetimeScope();
            // Resolving any section first resolves the whole Slot276Config, which loads it if this
            // scope has not already done so.
            builder.Register(c => c.Resolve<Slot276Config>().Regular).As<ISlot276RegularConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot276Config>().FreeSpins).AsSelf().As<Slot276FreeSpinsConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot276Config>().Flying).As<ISlot276FlyingConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot276Config>().Progressive).As<ISlot276ProgressiveConfig>()
                .InstancePerLifetimeScope();

            // Every character section is also registered as ISlot276FeatureConfig, so a collection
            // resolve returns all five. AsSelf exposes each section under its property's declared
            // type.
            builder.Register(c => c.Resolve<Slot276Config>().Dracula).AsSelf().As<ISlot276DraculaConfig>().As<ISlot276FeatureConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot276Config>().Frank).AsSelf().As<ISlot276FrankConfig>().As<ISlot276FeatureConfig>()
                .InstancePerLifetimeScope();
            // The Cleo section has no character-specific interface registered here, only its own
            // type and the feature interface.
            builder.Register(c => c.Resolve<Slot276Config>().Cleo).AsSelf().As<ISlot276FeatureConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot276Config>().WolfMan).AsSelf().As<ISlot276WolfManConfig>().As<ISlot276FeatureConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot276Config>().Hunter).AsSelf().As<ISlot276HunterConfig>().As<ISlot276FeatureConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot276Config>().FsCharacters).As<ISlot276FsCharactersConfig>()
                .InstancePerLifetimeScope();
        }

        private void RegisterConditions(ContainerBuilder builder)
        {
            // Constructor arguments are positional, so the config and name-convention order must
            // follow the Slot276ConditionRegistrar parameters, which is not the same order the
            // configs use in Slot276GameStateMachineStates.
            builder.Register(c => new Slot276ConditionRegistrar(
                    c.Resolve<ISlot276FlyingConfig>(),
                    c.Resolve<Slot276DraculaConfig>(),
                    c.Resolve<Slot276FrankConfig>(),
                    c.Resolve<Slot276CleoConfig>(),
                    c.Resolve<Slot276WolfManConfig>(),
                    c.Resolve<Slot276HunterConfig>(),
                    c.Resolve<ISlot276FsCharactersConfig>(),
                    c.ResolveNamed<ISlot276CharacterNameConvention>("DraculaNameConvention"),
                    c.ResolveNamed<ISlot276CharacterNameConvention>("FrankNameConvention"),
                    c.ResolveNamed<ISlot276CharacterNameConvention>("WolfManNameConvention"),
                    c.ResolveNamed<ISlot276CharacterNameConvention>("CleoNameConvention"),
                    c.ResolveNamed<ISlot276CharacterNameConvention>("HunterNameConvention"),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<Slot276BadgeDataProvider>(),
                    c.Resolve<GameFeatureManager>()
                )
            ).As<IConditionRegistrar>().InstancePerLifetimeScope();

            // Registered only as its own type, this registrar is left out of the
            // IList<IConditionRegistrar> collection below and has to be added by hand.
            builder.RegisterType<Slot276ExperienceConditionRegistrar>().InstancePerLifetimeScope();

            // The provider receives every IConditionRegistrar from the container, with the
            // experience registrar appended last. ToList turns the appended sequence into the list
            // the provider needs.
            builder.Register(c => new ConditionProvider(
                    c.Resolve<IList<IConditionRegistrar>>().Append(
                        c.Resolve<Slot276ExperienceConditionRegistrar>()
                    ).ToList()
                )
            ).As<IConditionProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Both win-line providers share the ISlotActionProvider&lt;WinLineActionType&gt; service,
        /// so consumers of the collection get both.
        /// </summary>
        private void RegisterWinLines(ContainerBuilder builder)
        {
            builder.RegisterType<Slot276WinLineFreeSpinsWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();

            // The keyed parameter supplies the sound model registered under "FreeSpinsSounds" for
            // the provider's IReelSoundModel argument.
            builder.RegisterType<Slot276FreeSpinWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // AsSelf also lets this provider be resolved by its concrete type.
            builder.RegisterType<Slot276WildSpinWinLineActionProvider>()
                .AsSelf().As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the free-spin data providers, calculator, workers and background-sound pieces,
        /// several of which the scatter sequence in Load resolves directly.
        /// </summary>
        private void RegisterFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot276EndFreeSpinsDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot276FreeSpinsStartCoinsUpdatingWorker>().AsSelf().As<IWorker>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot276StartFreeSpinsWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276EndFreeSpinsWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276DisableBadgeWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();

            // The free-spin count is computed by this machine's calculator wherever
            // IFreeSpinQuantityCalculator is resolved, unless another registration comes later.
            builder.RegisterType<Slot276FreeSpinsCalculator>().As<IFreeSpinQuantityCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276EndFreeSpinsPopupDataProvider>().As<IEndFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            // The start worker runs in the scatter sequence right after free spins start; the stop
            // worker is only added to the IWorker collection here.
            builder.RegisterType<Slot276FreeSpinBgSoundStartWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276FreeSpinBgSoundStopWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276FreeSpinBgSoundProvider>().InstancePerLifetimeScope();
        }
    }
}
