/*
 * Configures the Autofac container for slot 322. Load first runs the base module's registrations,
 * then adds shared popup, paytable and anticipation modules and the game's own components.
 * Slot322Config is loaded once per lifetime scope for the current slot id. Many registrations
 * expose parts of that config (landing, smart fake reels, cash icons, anticipation) as their own
 * services, so they all share that scope's instance. Private helpers add the bonus, cash-icon,
 * anticipation and jackpot services.
 */
using Autofac;
using Autofac.Core;
using Monosyne;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot322;
using TelmeRia.Slot.Slot.Slot322.FreeSpins;
using TelmeRia.Slot.Slot.Slot322.Controllers;
using TelmeRia.Slot.Slot.Slot322.Components;
using TelmeRia.Slot.Slot.Slot322.Anticipation;
using TelmeRia.Slot.Slot.Slot322.CashIcons;
using TelmeRia.Slot.Slot.Slot322.Config;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Provider;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Factory;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Controller;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups;
using TelmeRia.Slot.Slot.Slot322.ScatterPopup;
using TelmeRia.Slot.Slot.Slot322.Jackpots;
using TelmeRia.Slot.Slot.Slot322.Footer;
using System.Linq;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module for slot 322; Autofac calls its Load override when the module is registered
    /// with a container builder.
    /// </summary>
    public class Slot322BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Shared name for both inner anticipation controllers, so the composite controller can
        /// resolve them together as one keyed collection.
        /// </summary>
        private const string InnerControllersAnticipationController = nameof(InnerControllersAnticipationController);
        /// <summary>
        /// Name that pairs the kite-icon count calculator with the controller that consumes it.
        /// </summary>
        private const string KiteIconsAnticipation = nameof(KiteIconsAnticipation);
        private const string ScatIconsAnticipation = "ScatIconsAnticipation";
        private const string BeginFreeSpins = nameof(BeginFreeSpins);
        /// <summary>
        /// base.Load runs first so this module's registrations come after the base ones; in
        /// Autofac, when one service is registered twice, a single resolve returns the later
        /// registration.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().InstancePerLifetimeScope(); // its builder adds it, as Slot343BuilderModule registers it
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<AnticipationModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            builder.RegisterModule<Slot322StickyIconsModule>();
            RegisterBonus(builder);
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot322StateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot322FreeSpinsEndComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot322ShowStartSlotPopupComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot322EngineProvider>().AsSelf().InstancePerLifetimeScope();
            // GameInfo is built when first resolved in a scope, from the slot id stored at that
            // moment.
            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();


            // Every config-derived registration below resolves this one instance, so within a
            // scope they all read the same loaded config.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot322Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            builder.RegisterType<SymbolIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            // ForKeyed fills the constructor's IReelSoundModel parameter with the model keyed
            // "RegularSounds"; the other constructor arguments are autowired.
            builder.RegisterType<Slot322NoWinLinesRegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322NoWinLinesScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322NoWinLinesBonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // Only the free-spin animation takes the "FreeSpinsSounds" model; the three base-game
            // animations above use "RegularSounds".
            builder.RegisterType<Slot322NoWinLinesFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // Exposes a sub-object of the scoped config, so ILandingIconsConfig is the same object
            // that Slot322Config.LandingConfig returns.
            builder.Register(c => c.Resolve<Slot322Config>().LandingConfig)
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot322Config>().SmartFakeReels)
                .As<ISlot322SmartFakeReelsConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322SoundComponent>()
                .As<AutoSpinsFreeSpinsSoundComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<FooterFreeSpinsTotalWinController>()
                .As<IFooterFreeSpinsTotalWinController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322StartFreeSpinsPopupDataProvider>()
                .As<IStartFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322TotalWinAnimationComponentNew>()
                .As<TotalWinAnimationComponentNew>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322ScatterSelectionComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322ScatterGameDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            // Icon ids are flattened across all landing types and de-duplicated. For example,
            // lists [10, 11] and [11, 12] give [10, 11, 12], so an icon listed under several types
            // is passed only once.
            builder.Register(c =>
                {
                    var config = c.Resolve<ILandingIconsConfig>();
                    return new LandedIconComponent(
                        config.LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(),
                        "anim",
                        "anticipation"
                    );
                })
                .InstancePerLifetimeScope();

            // Two ILandingAnimator registrations exist. Resolving a collection yields both, in
            // registration order, and resolving a single ILandingAnimator yields the free-spins
            // one. This lookup needs a Special entry in LandingIcons.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot322ScatterConditionalLandingAnimator>(false,
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Special].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Same pattern as the scatter animator, but it draws its icons from the BonusFreeSpins
            // entry.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot322FreeSpinsConditionalLandingAnimator>(false,
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.BonusFreeSpins].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // The constructor parameter named buttonId receives "info_button"; any other
            // parameters are autowired.
            builder.RegisterType<InfoTooltipComponent>()
                .WithParameter("buttonId", "info_button")
                .InstancePerLifetimeScope();

            // No lifetime is set, so Autofac's default applies: each resolve builds a new
            // controller from the scoped config and the other listed services.
            builder.Register(c => new Slot322KitesController(
                    c.Resolve<IFramePulse>(),
                    c.Resolve<Slot322Config>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IReelEngine>())
                );

            // Registered only as the base class, so consumers must ask for ReelEngineComponentBase
            // to receive this instance.
            builder.Register(c => new ReelEngineComponent<ReelEngine>(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            // These helpers only add registrations. Their order matters only for services
            // registered more than once, where the later registration wins for a single resolve.
            RegisterCashComponent(builder);
            RegisterAnticipation(builder);

            builder.RegisterType<Slot322StickyComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322GoldenDragonFeatureDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322FreeSpinsBgComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope(); // its builder adds it, as Slot223BuilderModule registers it

            // Replaces the IconEnumeratorComponent service with the slot 322 enumerator.
            builder.RegisterType<Slot322GameConfigIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            RegisterJackpots(builder);
        }

        /// <summary>
        /// Wires the kite bonus game: controller, factory, data provider, start component, and the
        /// in-game processor factory and controller, both closed over Slot322BonusResult.
        /// </summary>
        private void RegisterBonus(ContainerBuilder builder)
        {
            // ExternallyOwned with no lifetime means each resolve returns a new popup controller
            // that the container will not dispose; the code that resolves it owns it.
            builder.RegisterType<Slot322InGameBonusFinalPopupController>().ExternallyOwned();
            builder.RegisterType<Slot322KiteBonusGameController>()
                .As<ISlot322KiteBonusGameController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322BonusGameFactory>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322BonusDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322StartBonusComponent>()
                .As<StartBonusComponent>()
                .InstancePerLifetimeScope();
            // The closed generic interface must match exactly, with object and Slot322BonusResult,
            // for consumers to find this factory.
            builder.RegisterType<Slot322InGameProcessorFactory>()
                .As<IInGameProcessorFactory<object, Slot322BonusResult>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322InGameBonusController>()
                .As<InGameBonusControllerBase<Slot322BonusResult>>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The cash-icons config is taken from the scoped Slot322Config. The component and the
        /// controller are each created once per scope.
        /// </summary>
        private void RegisterCashComponent(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot322Config>().CashIcons)
                .As<ISlot322CashIconsConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot322CashIconsComponent>()
                .InstancePerLifetimeScope();

            // The controller is constructed directly with a fixed argument rather than through
            // autowiring.
            builder.Register(c => new Slot322CashIconController(15))
                .As<ICashIconsController<CashIconItem>>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Two AnticipationControllers are built, one for kite icons and one for cash icons. Each
        /// takes a count calculator of the same type with its own calculator config. Both are
        /// registered under one name and wrapped in a CompositeAnticipationController, which is the
        /// only unnamed IAnticipationController.
        /// </summary>
        void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<Slot322Config>().AnticipationConfig)
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AnticipationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AnticipationProvider>()
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();

            // ResolveKeyed on IList gathers every IAnticipationController registered under that
            // name, in registration order: the kite controller, then the cash one.
            builder.Register(c => new CompositeAnticipationController(
                c.ResolveKeyed<IList<IAnticipationController>>(InnerControllersAnticipationController),
                c.Resolve<IAnticipationProvider>()
            ))
            .As<IAnticipationController>()
            .InstancePerLifetimeScope();

            // Named registrations do not satisfy a plain IAnticipationController resolve, so
            // consumers only reach this controller through the composite.
            builder.Register(c => new AnticipationController(
                    c.Resolve<Slot322Config>().CashIcons.KiteIcons,
                    c.ResolveNamed<IAnticipatorCalculator>(KiteIconsAnticipation),
                    c.Resolve<IAnticipationProvider>()))
                .Named<IAnticipationController>(InnerControllersAnticipationController)
                .InstancePerLifetimeScope();

            // Pairs the CashIcons ids with the calculator named ScatIconsAnticipation.
            builder.Register(c => new AnticipationController(
                    c.Resolve<Slot322Config>().CashIcons.CashIcons,
                    c.ResolveNamed<IAnticipatorCalculator>(ScatIconsAnticipation),
                    c.Resolve<IAnticipationProvider>()))
                .Named<IAnticipationController>(InnerControllersAnticipationController)
                .InstancePerLifetimeScope();

            // The ResolvedParameter matches any constructor parameter typed
            // AnticipationCalculatorConfig and supplies the kite calculator config. All other
            // parameters are autowired.
            builder.RegisterType<Slot322CountCalculator>()
                .Named<IAnticipatorCalculator>(KiteIconsAnticipation)
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(AnticipationCalculatorConfig),
                    (p, c) => c.Resolve<Slot322Config>().KiteAnticipationCalculatorConfig)
                )
                .InstancePerLifetimeScope();

            // Same calculator type as above, but under a different name and fed the scat
            // calculator config, so the two named instances differ only in their config.
            builder.RegisterType<Slot322CountCalculator>()
                .Named<IAnticipatorCalculator>(ScatIconsAnticipation)
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(AnticipationCalculatorConfig),
                    (p, c) => c.Resolve<Slot322Config>().ScatAnticipationCalculatorConfig)
                )
                .InstancePerLifetimeScope();

            // The factory's IList<int> constructor parameter receives the combined kite and cash
            // icon ids from GetExtendedAnticipationIcons.
            builder.RegisterType<Slot322AnticipatorFactory>()
                .As<IReelAnticipatorFactory>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => GetExtendedAnticipationIcons(c))
                )
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Kite ids come first, followed by cash ids, and duplicates are kept. For example,
        /// KiteIcons [20, 21] and CashIcons [21, 30] give [20, 21, 21, 30]. It runs each time the
        /// factory is constructed.
        /// </summary>
        private IList<int> GetExtendedAnticipationIcons(IComponentContext c)
        {
            var config = c.Resolve<Slot322Config>();
            return config.CashIcons.KiteIcons.Concat(config.CashIcons.CashIcons).ToList();
        }

        /// <summary>
        /// Registers the jackpot popup controller, data provider, component and panel.
        /// </summary>
        private void RegisterJackpots(ContainerBuilder builder)
        {
            // As with the bonus final popup, each resolve gives a new instance that the container
            // does not dispose.
            builder.RegisterType<Slot322JackpotPopupController>()
                .ExternallyOwned();
            // A single registration exposed as both the interface and the concrete type, so both
            // resolve to the same per-scope instance.
            builder.RegisterType<Slot322JackpotDataProviderComponent>()
                .As<IJackpotDataProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot322JackpotComponent>()
                .InstancePerLifetimeScope();
            // The panel is closed over DefaultJackpotPanelItem and is reachable only through
            // IJackpotPanel of that item type.
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>()
                .As<IJackpotPanel<DefaultJackpotPanelItem>>()
                .InstancePerLifetimeScope();
        }
    }
}
