/*
 * Wires the Autofac container for one multi-engine slot game on top of the registrations inherited
 * from the base builder module. Load first pulls in the shared and game-specific feature modules,
 * then adds its own components through private helpers for configuration, providers, landing
 * animators, spin requesting, cash icons, sounds and footer. Most components are scoped per
 * lifetime scope, so within one scope every consumer of a type shares one instance. Several
 * services are registered more than once; Autofac resolves a single service from its last
 * registration and an enumerable of that service from all of them.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot367.Landing;
using TelmeRia.Slot.Slot.Slot409.Action.Animation;
using TelmeRia.Slot.Slot.Slot409.Action.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.ApiService;
using TelmeRia.Slot.Slot.Slot409.CashIcon;
using TelmeRia.Slot.Slot.Slot409.Conditions;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot409.Features.Precog;
using TelmeRia.Slot.Slot.Slot409.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot409.Footer;
using TelmeRia.Slot.Slot.Slot409.IconEnumerator;
using TelmeRia.Slot.Slot.Slot409.Icons;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Providers;
using TelmeRia.Slot.Slot.Slot409.Providers.Convertors;
using TelmeRia.Slot.Slot.Slot409.Providers.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Providers.Spin;
using TelmeRia.Slot.Slot.Slot409.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    /// <summary>
    /// Autofac module for the slot's composition root; it is stateless, and all its work happens
    /// inside Load when the container is built.
    /// </summary>
    public class Slot409BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Fills the builder in a fixed order: base registrations, then feature modules, then local
        /// overrides and helpers. Registrations later in this method replace earlier ones of the
        /// same service when that service is resolved singly.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so the registrations below come after the base module's defaults for the
            // same services and take their place.
            base.Load(builder);

            builder.RegisterModule<StartSlotPopupModule>();

            builder.RegisterModule<Slot409BaseGameModule>();
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<TelmeRia.Slot.Slot.Slot409.Module.Slot409MaasModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot409StateMachineModule>();

            builder.RegisterModule<Slot409FreeSpinsModule>();
            builder.RegisterModule<Slot409FakeReelsModule>();
            builder.RegisterModule<Slot409ReSpinsCommonModule>();
            builder.RegisterModule<Slot409RegularReSpinsModule>();
            builder.RegisterModule<Slot409DoubleReSpinsModule>();
            builder.RegisterModule<Slot409JackpotModule>();
            builder.RegisterModule<Slot409AnticipationModule>();

            builder.RegisterModule<Slot409FastSpinModule>();

            // Puts this icon model component in place of the default one, so anything resolving
            // DefaultIconModelComponent receives it.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            // Popups
            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            // Without a lifetime call this is one instance per dependency, so each resolve builds
            // a new controller; ExternallyOwned keeps Autofac from disposing it when the scope
            // ends.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>().As<PaytablePopupController>().ExternallyOwned();

            // Built by hand because the registrar needs two differently named sticky reel
            // controllers of the same type. Resolution throws if either named registration is
            // absent when the registrar is first requested.
            builder.Register(c => new Slot409ConditionRegistrar(c.Resolve<Slot409DoubleRsCounterProvider>(),
                                                                c.Resolve<Slot409ParamsConfig>(),
                                                                c.Resolve<Slot409IconsConfig>(),
                                                                c.Resolve<Slot409SwitcherConfig>(),
                                                                c.Resolve<IResponseProvider<SpinResponse>>(),
                                                                c.Resolve<IStartGameResponseProvider>(),
                                                                c.ResolveNamed<DefaultStickyIconsCompositeReelController>("StickyDoubleReSpins"),
                                                                c.ResolveNamed<DefaultStickyIconsCompositeReelController>("StickyRegularReSpins"),
                                                                c.Resolve<IMultiReelEngine>()))
                  .As<IConditionRegistrar>().InstancePerLifetimeScope();

            // Configuration objects are registered before the providers and components that
            // resolve them. Autofac resolves lazily, though, so this order only affects
            // readability.
            RegisterConfiguration(builder);

            RegisterProviders(builder);
            RegisterLandingAnimators(builder);
            RegisterSpinRequestor(builder);

            RegisterCashItem(builder);
            RegisterSounds(builder);
            RegisterFooter(builder);

            // TypedParameter supplies the bool constructor argument.
            builder.RegisterType<MultiEngineReelEngineComponent>().As<ReelEngineComponentBase>().WithParameter(TypedParameter.From(true)).InstancePerLifetimeScope();
            // SingleInstance caches the first reel engine resolved through this lambda and hands
            // that same object to every IUpdatable consumer for the container's whole lifetime.
            builder.Register(c => c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            // Constructed directly with fixed resource names; the first name is followed by three
            // variants.
            builder.Register(c => new CustomBackgroundComponent("bg", "bg_0", "bg_1", "bg_2")).InstancePerLifetimeScope();
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            // TypedParameter fills the tooltip component's string constructor argument with the
            // button name.
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("tooltip_btn"));
            
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot409BgIconsSetter>().InstancePerLifetimeScope();

            // The string parameter names the lines holder. The sound model is taken from the
            // registration named RegularSounds rather than the default IReelSoundModel.
            builder.RegisterType<Slot409MultiEngineRegularSpinAnimationComponent>()
                   .As<RegularSpinAnimationComponent>()
                   .WithParameter(TypedParameter.From("lines_holder"))
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                   .InstancePerLifetimeScope();

            // Registered under the shared scatter base type, with the same lines holder name as
            // the other animation components.
            builder.RegisterType<MultiEngineScatterAnimationComponent>()
                   .As<ScatterAnimationComponent>()
                   .WithParameter(TypedParameter.From("lines_holder"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot409MultiEngineScaleFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .WithParameter(TypedParameter.From("lines_holder"))
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineScaleBonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .WithParameter(TypedParameter.From("lines_holder"))
                .InstancePerLifetimeScope();

            // TypedParameter.From(0) fills the switcher component's int constructor parameter.
            builder.RegisterType<Slot409SlotSwitcherComponent>().InstancePerLifetimeScope().WithParameter(TypedParameter.From(0));
            // One per-scope instance serves all three service types and its concrete type, so
            // switcher state is shared by everyone who resolves any of them.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>().As<MultiModeSlotSwitcherBase>().As<IMultiModeSlotSwitcher>().AsSelf().InstancePerLifetimeScope();

            // Second registration of ReelEngineComponentBase. Being the later one, it is what a
            // single resolve of that base type returns.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot409ReelBackgroundController>().InstancePerLifetimeScope();

            // Bound to interfaces so that consumers depend only on the modifier and replacer
            // contracts.
            builder.RegisterType<Slot409ViewReelsModifier>().As<ISlot409ViewReelsModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409IconsReplacer>().As<ISlot409IconsReplacer>().InstancePerLifetimeScope();

            builder.RegisterType<Slot409IconAnimationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409PrecogController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the cash icons component and the controller it depends on.
        /// </summary>
        private void RegisterCashItem(ContainerBuilder builder)
        {
            // The icon list is the set union of all scatter icons and the big scatter ids, in
            // first-seen order with duplicates dropped. For example {10,11} and {11,12} give
            // {10,11,12}. The config is resolved twice, but it is per-scope, so both calls return
            // the same instance.
            builder.Register(c => new Slot409CashIconsComponent(c.Resolve<IResponseProvider<Slot409MaasStartGameModel>>(),
                                                                c.Resolve<ICashIconsController>(),
                                                                c.Resolve<Slot409IconsConfig>()
                                                                    .AllScatIcons.Union(c.Resolve<Slot409IconsConfig>().ScatBigIconsIds).ToArray()))
                  .InstancePerLifetimeScope();

            builder.RegisterType<DefaultCashIconsController>()
                   .As<ICashIconsController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Adds a decorator instead of a new requestor.
        /// </summary>
        private void RegisterSpinRequestor(ContainerBuilder builder)
        {
            // Every resolved ISpinRequestor<SpinResponse> is wrapped by
            // MultiEngineDecoratorSpinRequestor, which receives the underlying requestor as its
            // inner instance.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        /// <summary>
        /// Registers the two sound components as concrete types only.
        /// </summary>
        private void RegisterSounds(ContainerBuilder builder)
        {
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers one composite animator, the landed-icon component, and two ILandingAnimator
        /// implementations that both stay available through enumerable resolution.
        /// </summary>
        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            builder.RegisterType<Slot367CompositeLandingAnimatorComponentWithoutDelay>().InstancePerLifetimeScope();

            // Gathers the ids of every icon that plays landing animations: scatters, configured
            // scatter and jackpot landing icons, respin retrigger icons and chests. Union removes
            // overlaps, so an id listed in several sets appears once. The four strings are the
            // animation names passed to the component.
            builder.Register(c =>
                new LandedIconComponent(
                    c.Resolve<Slot409IconsConfig>().AllScatIcons
                        .Union(c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scat])
                        .Union(c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Jackpot])
                        .Union(c.Resolve<Slot409IconsConfig>().RsRetriggerIndexes)
                        .Union(c.Resolve<Slot409IconsConfig>().AllChestIcons)
                        .ToList(), 
                    "anim", "anticipation", "disappear", "transition"))
                   .InstancePerLifetimeScope();

            // Its trigger icons come from the icons config's scatter list.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] {0, 4, 4, 4}, 
                            true, 
                            0, 
                            new int[] { 3, 3, 3, 3, 3 },
                            c.Resolve<Slot409IconsConfig>().AllScatIcons.ToArray()))
                   .As<ILandingAnimator>()
                   .InstancePerLifetimeScope();

            // Registered after the previous animator, so a single ILandingAnimator resolve returns
            // this one. It takes its icons from the landing config's Scat entry rather than the
            // icons config.
            builder.Register(c => new ParametricLandingAnimationComponent<Slot367LandingAnimator>(Slots.Common.Utils.TypeExtensions.GetArray(0), 
                              false,
                              2, 
                              new int[] {0,1,1,1,0}, 
                              c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scat].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the main config and the sub-configs taken from it, along with the standalone
        /// config types.
        /// </summary>
        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot409ReelEnginesConfig>().InstancePerLifetimeScope();

            // The same per-scope params instance serves both interfaces. OnActivated calls
            // PostConstruction after each new instance is built, so it runs once per scope.
            builder.RegisterType<Slot409SlotParams>().As<MultiEngineSlotParams>().As<IGraphicsSlotParams>()
                   .InstancePerLifetimeScope().OnActivated(h => h.Instance.PostConstruction());

            // Loads the custom config for whichever slot id the storage holds at resolve time.
            // Per-scope lifetime means each scope loads it once.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot409MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            // These sub-configs are properties of the main config, so they all come from that
            // scope's single loaded instance.
            builder.Register(c => c.Resolve<Slot409MainConfig>().ParamsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot409MainConfig>().IconsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot409MainConfig>().SwitcherConfig).As<IDefaultSwitcherConfig>().AsSelf().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot409MainConfig>().LandingIconsConfig).As<ILandingIconsConfig>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<Slot409ReSpinsConfig>().InstancePerLifetimeScope();

            // Re-registers the same switcher config under the engine-config interfaces as well. As
            // the later registration it is the default for IDefaultSwitcherConfig and for the
            // concrete type.
            builder.Register(c => c.Resolve<Slot409MainConfig>().SwitcherConfig).As<IDefaultSwitcherConfig>().As<ISlotSwitcherModesEngineConfig>().As<ISlotSwitcherEngineConfig>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<Slot409PrecogConfig>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the server-side pieces: the provider registrar, request DTO configuration,
        /// route and response providers, convertors and mystery icon provider.
        /// </summary>
        private void RegisterProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot409MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();

            // SingleInstance, unlike the per-scope providers around it: one DTO configuration is
            // shared by every scope of the container.
            builder.RegisterType<Slot409MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();

            builder.RegisterType<Slot409StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409StartGameResponseProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot409MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409MaasReSpinRouteProvider>().InstancePerLifetimeScope();

            // Registered as concrete types only, so they are reachable only by consumers that ask
            // for these exact classes.
            builder.RegisterType<Slot409BowlConvertor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409ReSpinsCounterConvertor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409ChestConvertor>().InstancePerLifetimeScope();

            builder.RegisterType<Slot409MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultSlotMysteryIconProvider>().As<ISlotMysteryIconProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Replaces the base footer types with this slot's variants.
        /// </summary>
        private void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot409FooterEventSenderComponent>()
                               .As<FooterEventSenderComponent>()
                               .InstancePerLifetimeScope();

            // The generic argument selects the footer's total-win variant, and the whole component
            // is exposed as FooterComponent.
            builder.RegisterType<Slot409FooterWithGameStateMachineWithText<Slot409FooterWithTotalWinWithoutLines>>()
                               .As<FooterComponent>()
                               .InstancePerLifetimeScope();

            builder.RegisterType<Slot409TotalWinAnimationComponent>()
                   .InstancePerLifetimeScope();
        }

    }
}
