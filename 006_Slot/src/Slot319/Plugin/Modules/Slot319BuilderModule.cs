/*
 * Configures the Autofac container for a slot built from parts of other games. It applies the base
 * state-machine registrations first, then reports game id 291 and wires Slot291 params, config,
 * jackpot and footer parts together with Slot221 bonus, cash-icon, nudging, reel and animation
 * components. A single custom config object per lifetime scope is exposed under many config
 * interfaces, so every consumer shares it. Cash-icon animation controllers are keyed by animation
 * type, and the bonus, cash-icon and jackpot components select theirs by key. Several lines add
 * further implementations of services that have many registrations, such as landing animators and
 * condition registrars.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Minigame;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot221.Nudging;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.Slot.Slot291;
using TelmeRia.Slot.Slot.Slot291.Config;
using TelmeRia.Slot.Slot.Slot291.Jackpots;
using TelmeRia.Slot.Slot.Slot291.Modules;
using TelmeRia.Slot.Slot.Slot292;
using TelmeRia.Slot.Slot.Slot307.Progress;
using TelmeRia.Slot.Slot.Slot318.Animations;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Slots.Common.ExternalBonus;
using Slots.Common.Slot;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using GameInfo = TelmeRia.Slot.ReplaceWithCommonClasses.GameInfo;

namespace TelmeRia.Slot.Slot.Slot319.Modules
{
    public class Slot319BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations come first. Autofac makes the last registration of a service its
            // default, so the lines below override any base default for the same service.
            base.Load(builder);

            #region Custom Game Info

            // One GameInfo with id 291 is shared by the whole container, which matches the Slot291
            // params, config and jackpot types used below.
            builder.Register(c => new GameInfo(291)).SingleInstance();
            
            #endregion

            #region Modules

            builder.RegisterType<Slot291SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // The two fixed vectors, (-30, 20) and (1, 1.12), are handed to the component with the
            // resolved device screen. Change them here to alter this game's scaling.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30f, 20), 
                new Vector2D(1f, 1.12f))).InstancePerLifetimeScope();

            builder.RegisterModule<Slot291FreeSpinsModule>();

            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            builder.RegisterType<ExtraWinBeforeBonusStateMachineBehaviour<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ExternalBonusRecoveryStateController>().As<IStateMachineStateController>().InstancePerLifetimeScope();
            // The TypedParameter makes the container pass MultiBonusGame for the constructor
            // parameter of type ExternalBonusGameType instead of trying to resolve it.
            builder.RegisterType<MultiBonusResponseModifier>().As<ISpinResponseModifier>().WithParameter(
                new TypedParameter(typeof(ExternalBonusGameType), ExternalBonusGameType.MultiBonusGame)).InstancePerLifetimeScope();

            // One Slot221BetManager per scope answers requests for itself,
            // FeatureBetFeatureManager and GameFeatureManager, so state set through one of these
            // views is seen through the others.
            builder.RegisterType<Slot221BetManager>().AsSelf().As<FeatureBetFeatureManager>().As<GameFeatureManager>().InstancePerLifetimeScope();
            // The custom config is loaded once per lifetime scope for the current slot id, and
            // that one object satisfies itself plus all eight listed types. Slot291CustomConfig
            // must be assignable to each of them, including Slot221CustomConfig, or the container
            // build fails. A Slot221 component that needs another config interface will not
            // resolve until that interface is added here.
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                        .LoadCustomConfig<Slot291CustomConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<ISlot221CashIconConfig>()
                .As<ILandingIconsConfig>()
                .As<ISlot221JackpotConfig>()
                .As<ISlot221BonusConfig>()
                .As<ISlot221LowIconsConfig>()
                .As<IMultiBonusConfiguration>()
                .As<Slot221CustomConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221IconProgressFactory>().InstancePerLifetimeScope();
            // Registered both as itself and as the generic processor-factory interface, so both
            // kinds of request get the same per-scope instance.
            builder.RegisterType<Slot221InGameProcessorFactory>()
                .AsSelf()
                .As<IInGameProcessorFactory<object, Slot221BonusItemResult>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot221InGameBonusController>().As<InGameBonusControllerBase<Slot221BonusResult>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot221SpinAgainPopupController>().InstancePerLifetimeScope();
            // Built by hand so that the cash-icon animation controller is chosen by the Bonus key.
            // That key is registered at the end of this method on the jackpot cash-icon controller
            // type.
            builder.Register(c => new Slot221StartBonusComponent(
                    c.Resolve<InGameBonusControllerBase<Slot221BonusResult>>(),
                    c.Resolve<ISlot221BonusConfig>(),
                    c.ResolveKeyed<ISlot221CashIconAnimationController>(
                        Slot221CashIconAnimationType.Bonus), c.Resolve<IFooterFreeSpinsTotalWinController>(),
                    c.Resolve<ISpinStopFooter>(), c.Resolve<IConditionProvider>(), c.Resolve<IGameService>()))
                .As<StartBonusComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithGameStateMachine<FooterWithTotalWinWithoutLines>>().As<FooterComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot291TotalWinAnimationComponentNew>().As<TotalWinAnimationComponentNew>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot291JackpotDataProvider>().As<IJackpotDataProvider>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            // The icon enumerator's Slot221 view modifier is built from the config's low-icon list
            // and paired with a null modifier.
            builder.Register(c =>
                new ModifiableIconEnumeratorComponent(new Slot221ViewReelsModifier(c.Resolve<ISlot221LowIconsConfig>().LowIcons), new NullViewReelsModifier())).As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            builder.Register(c => new ReelEngineComponent<Slot221ReelEngine>(true)).As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot291FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            // The landed-icon list is every icon id across all landing-icon groups, de-duplicated,
            // with 29 appended. For example, groups [1,2] and [2,5] give [1,2,5,29]. Because 29 is
            // appended after Distinct, it appears twice if the config already lists it. "anim" and
            // "anticipation" are passed as the two names after the list.
            builder.Register(c =>
                    new LandedIconComponent(
                        c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct()
                            .ToList()
                            .Concat(new List<int>()
                            {
                                29
                            })
                            .ToList(), "anim",
                        "anticipation"))
                .InstancePerLifetimeScope();

            // The four names are bound to constructor positions 0 to 3 by their index in Select.
            // The last one is an empty string, and reordering the array changes which parameter
            // each name fills.
            builder.RegisterType<CustomBackgroundComponent>()
                .WithParameters(
                    new[] { "bg", "bg_0", "bg_1", "" }.Select((i, index) => new PositionalParameter(index, i)))
                .InstancePerLifetimeScope();

            // Each of the next three lines adds another ILandingAnimator. Resolving all of them
            // gives the scatter, free-spins-with-swap and icon-29 animators in that order, while
            // resolving a single one gives the last. The config must have an entry for each key
            // that is looked up.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot144ScatterLandingAnimator>(false,
                        c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter].ToArray()))
                    .As<ILandingAnimator>()
                    .InstancePerLifetimeScope();


            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false,
                        c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.FreeSpinsWithSwap].ToArray()))
                    .As<ILandingAnimator>()
                    .InstancePerLifetimeScope();

            // Icon 29 gets its own plain landing animator, matching its manual addition to the
            // landed-icon list above.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false,
                    29
                        )).As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.RegisterType<ReferenceAnticipatorsActivatorComponent>().As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            // Each of the next four lines replaces a base spin, scatter, free-spin or bonus
            // animation component with its Slot221 version.
            builder.RegisterType<Slot221RegularAnimationComponent>().As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot221ScatterAnimationComponent>().As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot221FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot221BonusAnimationComponent>().As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            // Both condition registrars stay registered as separate implementations. Resolving all
            // IConditionRegistrar services returns both, in this order.
            builder.RegisterType<Slot221ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot291ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221FeatureBetComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultTotalWinAfterBonusComponent>().InstancePerLifetimeScope();

            builder.RegisterType<FeatureBetMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot221CashIconController>()
                .As<ICashIconsController<Slot221CashIconItem>>().InstancePerLifetimeScope();
            // Built by hand so the Regular and FreeSpin keyed animation controllers fill the third
            // and fourth constructor arguments respectively.
            builder.Register(c => new Slot221CashIconComponent(c.Resolve<ICashIconsController<Slot221CashIconItem>>(),
                c.Resolve<ISlot221CashIconConfig>(),
                c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Regular),
                c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.FreeSpin))).InstancePerLifetimeScope();
            builder.RegisterType<Slot221NudgingComponent>().InstancePerLifetimeScope();
            
            // The controller keyed Jackpot fills this component's cash-icon animation controller
            // parameter. No lifetime is given, so Autofac's default applies and each dependency
            // gets a new instance.
            builder.RegisterType<Slot291JackpotComponent>()
                .WithParameter(
                    ResolvedParameter.ForKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType
                        .Jackpot));


            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>()
                .As<IJackpotPanel<DefaultJackpotPanelItem>>().InstancePerLifetimeScope();

            builder.RegisterType<ConditionalRandomSlotSoundComponent>().As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221PopupEventSenderComponent>().As<PopupEventSenderComponent>()
                .InstancePerLifetimeScope();

            // Keyed registrations can only be reached by key. The next three lines provide the
            // Regular, FreeSpin, Jackpot and Bonus keys that are resolved above.
            builder.RegisterType<Slot221RegularCashIconAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Regular)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221FreeSpinCashIconAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.FreeSpin)
                .InstancePerLifetimeScope();

            // One registration serves both the Jackpot and Bonus keys. Because it is per lifetime
            // scope, both keys yield the same instance within a scope.
            builder.RegisterType<Slot221JackpotIconCashAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Jackpot)
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Bonus)
                .InstancePerLifetimeScope();

            // ExternallyOwned means the container creates this popup controller but never disposes
            // it, so whoever resolves it owns its disposal. No lifetime is set, so each resolve
            // returns a new instance.
            builder.RegisterType<Slot221FeatureBetPopupController<Slot221FeatureBetPopup>>().ExternallyOwned();

            #endregion
        }
    }
}
