/*
 * Configures the Autofac container for the Slot366 game on top of the multi-engine base module.
 * Load first runs the base registrations, then adds shared feature modules (start-slot popup, buy
 * bonus, paytable, state machine, free spins, respins, jackpot, progression, transitions) and
 * Slot366 overrides, and hands the rest to private helpers. Most settings come from one
 * Slot366MainConfig loaded per lifetime scope, and factory lambdas read icon ids and parameters
 * from its parts only when a service is resolved. Autofac makes the last registration of a service
 * its default and lists collections in registration order, so the order of calls here decides
 * which implementation wins and how the win-line and landing-animator lists are ordered.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.BuyBonus.Module;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.TypedBet;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot340.FakeReels;
using TelmeRia.Slot.Slot.Slot349.CashIcons;
using TelmeRia.Slot.Slot.Slot355.Features;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot364;
using TelmeRia.Slot.Slot.Slot366.ActionProviders.WinLines;
using TelmeRia.Slot.Slot.Slot366.AnimationComponent;
using TelmeRia.Slot.Slot.Slot366.Api.ApiService;
using TelmeRia.Slot.Slot.Slot366.BuyBonus;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Conditions;
using TelmeRia.Slot.Slot.Slot366.Features;
using TelmeRia.Slot.Slot.Slot366.Features.Footer;
using TelmeRia.Slot.Slot.Slot366.Features.Landing;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Split;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using TelmeRia.Slot.Slot.Slot366.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot366.Features.Wilds;
using TelmeRia.Slot.Slot.Slot366.Providers;
using TelmeRia.Slot.Slot.Slot366.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using TelmeRia.Slot.Slot.Slot366.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot366.Providers.Spin;
using TelmeRia.Slot.Slot.Slot366.Providers.StartGame;
using Monosyne;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    /// <summary>
    /// Contains definitions for registration of BootstrapperCS components
    /// </summary>
    public class Slot366MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that every later registration of the same service in this method
            // replaces the base default, since Autofac resolves the most recent registration.
            base.Load(builder);

            // The composite closing structure is passed to the shared popup module, and the next
            // line picks the validator that the start-slot popup uses.
            builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.CompositeStructure));
            // The start-slot popup validator is reused from Slot278, not a Slot366 type.
            builder.RegisterType<Slot278.Slot278StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            // The common buy-bonus module gets the MegaJackpots feature type. The Slot366
            // configuration module is registered after the default one, so its registrations win
            // wherever both register the same service.
            builder.RegisterModule(new BuyBonusCommonModule(Slots.Common.FeatureChecker.FeatureType.MegaJackpots));
            builder.RegisterModule<DefaultBuyBonusConfigurationModule>();
            builder.RegisterModule<Slot366BuyBonusConfigurationModule>();

            builder.RegisterType<LastPlayedBetStorageComponent>().InstancePerLifetimeScope();
            // Registered under the listener base type, so it is picked up wherever
            // SpinGameLogicComponentListener instances are resolved.
            builder.RegisterType<Slot366AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();

            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<TelmeRia.Slot.Slot.Slot366.Module.Slot366MaasModule>();
            builder.RegisterModule<PaytableModule>();
            // The paytable controller is closed over the arrow-sounds popup type and marked
            // ExternallyOwned. Autofac will not dispose it when the lifetime scope ends, so its
            // owner must release it.
            builder
                .RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>()
                .ExternallyOwned();

            // Supplies the Slot366 condition set through IConditionRegistrar.
            builder.RegisterType<Slot366ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<TypedBetLogicComponent>().InstancePerLifetimeScope();

            builder.RegisterModule<Slot366StateMachineModule>();
            builder.RegisterModule<Slot366FreeSpinsModule>();
            // This module and the jackpot module below receive the same string literal.
            builder.RegisterModule(new Slot366ReSpinsModule("Slot366MegaJackpot"));
            builder.RegisterModule<Slot366RespinsModesModule>();
            builder.RegisterModule<Slot366FakeReelsModule>();
            builder.RegisterModule(new Slot366JackpotModule("Slot366MegaJackpot"));
            builder.RegisterModule<Slot366ProgressionModule>();
            builder.RegisterModule<Slot366TransitionsModule>();

            // These three lines replace the base regular-spin, scatter and respin/free-spin
            // animation components with Slot366 multi-engine versions, one instance per lifetime
            // scope.
            builder.RegisterType<Slot366MultiEngineRegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366MultiEngineScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366MultiEngineReSpinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            // Registration itself resolves nothing. The lambdas in these helpers look up
            // configuration only at resolve time, so this call order matters only for which
            // registration wins and for collection order.
            RegisterConfiguration(builder);

            RegisterProviders(builder);
            RegisterReelEngine(builder);

            RegisterLandingAnimators(builder);

            RegisterDecorators(builder);
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            RegisterSounds(builder);
            RegisterWilds(builder);
            RegisterCashIcons(builder);
            RegisterWinLines(builder);

            // Each component below is created once per lifetime scope and shared by all of its
            // consumers in that scope.
            builder.RegisterType<Components.RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot366IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            // The multi-engine icon model that keeps its icons instead of recreating them is what
            // consumers get when they ask for DefaultIconModelComponent.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot366ViewReelsSetter>().As<ISlot366ViewReelsSetter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366InitGameViewReelsSetterComponent>().InstancePerLifetimeScope();

            // Every constructor parameter of type int receives EmptyRespinIcon from the icon
            // config. A new int parameter added to this controller would get the same value
            // silently.
            builder
                .RegisterType<Slot366ViewReelsCleanerController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(int),
                    (p, c) => { return c.Resolve<Slot366IconsConfig>().EmptyRespinIcon; }))
                .InstancePerLifetimeScope();

            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            // Built by hand with four fixed string arguments instead of resolved ones, so changing
            // them means editing this line.
            builder
                .Register(c => new CustomBackgroundComponent("bg", "default", "fs", "respin"))
                .InstancePerLifetimeScope();

            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// The footer reuses Slot361 total-win animation and event sending, with a Slot366 footer
        /// wrapped in the game-state-machine text footer.
        /// </summary>
        private void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot361TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366FooterWithGameStateMachineWithText<Slot366Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            
            // The generic factory is registered as ISlotControllerFactory, and the highlight
            // controller it is typed on is also registered by itself in the same scope.
            builder.RegisterType<SlotControllerFactory<Slot364HighlightController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot364HighlightController>().InstancePerLifetimeScope();
        }

        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // Draw order is seeded from PriorityIconIds, read from the icon config when the
            // component is first resolved in a scope.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot366IconsConfig>().PriorityIconIds))
                .InstancePerLifetimeScope();
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            // The Maas random-sounds implementation stands in for the base
            // RandomSlotSoundsComponent.
            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
        }

        private void RegisterWilds(ContainerBuilder builder)
        {
            builder.RegisterType<Slot366WildsController>().InstancePerLifetimeScope();
            // This lambda comes after the RegisterType line above, so it is what a plain Resolve
            // of Slot366WildsController returns. It passes the first id of WildIcons and the
            // EmptyIcon id. First() throws if WildIcons is empty.
            builder.Register(c => new Slot366WildsController(
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<ISlot366WildsReplacementsProvider>(),
                    c.Resolve<IFramePulse>(),
                    c.Resolve<Slot366IconsConfig>().WildIcons.First(),
                    c.Resolve<Slot366IconsConfig>().EmptyIcon))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot366WildsReplacementsProvider>().As<ISlot366WildsReplacementsProvider>().InstancePerLifetimeScope();
        }

        private void RegisterCashIcons(ContainerBuilder builder)
        {
            // CashIconsComponent gets the Slot349 cash-icon controller registered just below and
            // the CashIcons id list from the icon config.
            builder
                .Register(c => new CashIconsComponent(
                    c.Resolve<ICashIconsController<Slot349CashIconItem>>(),
                    c.Resolve<Slot366IconsConfig>().CashIcons))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot349CashIconsController>().As<ICashIconsController<Slot349CashIconItem>>().InstancePerLifetimeScope();
            // The paytable provider comes from Slot336. The scatter data provider, config and
            // controller registered after it are resolved later by the scatter landing animator.
            builder.RegisterType<Slot336MaasPayTableProvider>().As<ISlot336MaasPayTableProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot366ScatterDataProvider>().As<ISlot366ScatterDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366ScatterConfig>().As<ISlot366ScatterConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366ScatterController>().InstancePerLifetimeScope();
        }

        private void RegisterWinLines(ContainerBuilder builder)
        {
            //Ordering of win lines logic is important, therefore order of registration matters
            builder.RegisterType<Slot366RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // ForNamed and ForKeyed with a string key pick the same keyed registration, so all
            // three providers receive the same "RegularSounds" sound model. This provider is
            // second in the enumerated sequence.
            builder.RegisterType<Slot366ScatterWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // Registered last, so it comes last when ISlotActionProvider<WinLineActionType> is
            // enumerated.
            builder.RegisterType<Slot366AutoSpinWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
        }

        private void RegisterDecorators(ContainerBuilder builder)
        {
            // Every resolved ISpinRequestor<SpinResponse> is wrapped in
            // MultiEngineDecoratorSpinRequestor, which receives the inner requestor, so callers
            // talk to the decorator.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            builder.Register(c =>
                {
                    // Builds the ids of icons that get landed-icon animation from the scatter,
                    // wild and cash icon lists.
                    var iconsConfig = c.Resolve<Slot366IconsConfig>();
                    // Union removes duplicates and keeps first-seen order. For example, scatter
                    // {10}, wild {11} and cash {10, 12} give [10, 11, 12].
                    var ids = new List<int>()
                        .Union(iconsConfig.ScatterIcons)
                        .Union(iconsConfig.WildIcons)
                        .Union(iconsConfig.CashIcons);

                    return new LandedIconComponent(ids.ToList(), "anticipation", "anim", "transition");
                })
                .InstancePerLifetimeScope();

            builder.Register(c =>
                {
                    // Only the regular engine index from the params config is listed as active for
                    // this animator.
                    var config = c.Resolve<Slot366ParamsConfig>();

                    var activeEngines = new List<int>
                    {
                        config.RegularEngineIndex
                    };

                    // Ten entries: five ones followed by five zeros, passed unchanged to the
                    // component.
                    var anticipationMap = new[] { 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };

                    // Scatter icon ids are copied to an array when the component is built.
                    return new ParametricLandingAnimationComponent<Slot355ReferenceAnimationLandingAnimator>(activeEngines, false, 3, anticipationMap, c.Resolve<Slot366IconsConfig>().ScatterIcons.ToArray());
                })
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // The scatter landing animator is tied to Slot366ScatterController. It gets the list 0
            // through 10 from Enumerable.Range(0, 11), a ten-entry array of threes, and the
            // CashIcons ids as an array. Like the animator above, it is registered as
            // ILandingAnimator, so resolving the collection yields both, in this order.
            builder.Register(c => new Slot366ScatterLandingAnimationComponent<Slot366ScatterAnimationLandingAnimator>(c.Resolve<Slot366ScatterController>(), Enumerable.Range(0, 11).ToList(), true, 0, new[] { 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 }, c.Resolve<Slot366IconsConfig>().CashIcons.ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();

            // The composite is registered under its own type only, so it does not appear among the
            // ILandingAnimator entries.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot366ParamsConfig>().InstancePerLifetimeScope();

            // The main config is loaded once per lifetime scope through ISlotConfigManager, keyed
            // by the current slot id. All config registrations below take their parts from this
            // one instance.
            builder.Register(c =>
                c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot366MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // OnActivated runs after construction and injection and before the instance is handed
            // out, so consumers of IGraphicsSlotParams always see PostConstruction completed.
            builder.RegisterType<Slot366SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h =>
                {
                    h.Instance.PostConstruction();
                });

            // Each line exposes a part of the main config. AsSelf keeps the concrete type
            // resolvable along with its interfaces.
            builder.Register(c => c.Resolve<Slot366MainConfig>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot366MainConfig>().SwitcherConfig).AsSelf().As<IDefaultSwitcherConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot366MainConfig>().RespinsFakeReelsConfig).AsSelf().As<IRespinsFakeReelsConfig>().InstancePerLifetimeScope();
            // One respins-mode object serves both the collect-mode and split-mode interfaces.
            builder.Register(c => c.Resolve<Slot366MainConfig>().RespinsModeConfig).AsSelf().As<ISlot366CollectModeConfig>().As<ISlot366SplitModeConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot366MainConfig>().MysteryReplacementConfig).AsSelf().As<ISlot340MysteryReplacementConfig>().InstancePerLifetimeScope();
            // The progression part also satisfies the Slot237 chest config interface.
            builder.Register(c => c.Resolve<Slot366MainConfig>().ProgressionConfig).AsSelf().As<ISlot366ProgressionConfig>().As<SlotCommon.Slot237.ISlot237ChestConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot366MainConfig>().JackpotsConfig).AsSelf().As<IJackpotPopupTypeMapping>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot366MainConfig>().GameFieldsConfig).InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // Exposes the multi-engine as IUpdatable. SingleInstance means the lambda runs once
            // and the same engine object is returned for the container's life.
            builder.Register(c => c.Resolve<IMultiReelEngine>()).As<Shared.Slot.Common.Environment.IUpdatable>().SingleInstance();
            // The Slot366 reel engine component is what consumers of ReelEngineComponentBase
            // receive. The default multi-engine component stays resolvable under its own type.
            builder.RegisterType<Slot366ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
        }

        private void RegisterProviders(ContainerBuilder builder)
        {
            // The request DTO configuration is a container-wide singleton, unlike the per-scope
            // providers below.
            builder.RegisterType<Slot366MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
            builder.RegisterType<Slot366MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();

            // The progress provider and its config interface are Slot355 types, configured here
            // with a Slot366 config class.
            builder.RegisterType<Slot355MaasProgressProvider>().As<ISlot355MaasProgressProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366MaasProgressProviderConfig>().As<ISlot355MaasProgressProviderConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366ProgressStateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366ProgressUpdateProvider>().InstancePerLifetimeScope();
            
            // The collect and split scatter providers, like the start-game, spin, free-spin and
            // respin providers below, are registered under their own types only.
            builder.RegisterType<Slot366CollectScatProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366SplitScatProvider>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366StartGameRouteProvider>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366MaasSpinRouteProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot366MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot366MaasReSpinRouteProvider>().InstancePerLifetimeScope();
        }
    }
}
