/*
 * Builds the Autofac registrations for slot 320. It first runs the base multi-engine registrations
 * and adds the shared popup and provider modules. It then adds this slot's own state machine, free
 * spins, jackpot and respins modules and binds slot-specific components over common service types.
 * A single custom config object is loaded per lifetime scope from the current slot id, and it
 * backs nine config interfaces plus the separately registered jackpot and wheel icon sections.
 * Most components live one per lifetime scope, while the popup controllers and the start popup
 * validator here are externally owned. Condition registrars, landing animators and cash icon
 * animation controllers are registered more than once, either as collections or by key.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.Slot.Slot290.Sound.Component;
using TelmeRia.Slot.Slot.Slot291;
using TelmeRia.Slot.Slot.Slot320.Animation;
using TelmeRia.Slot.Slot.Slot320.Cash;
using TelmeRia.Slot.Slot.Slot320.Condition;
using TelmeRia.Slot.Slot.Slot320.Configs;
using TelmeRia.Slot.Slot.Slot320.FeatureBet;
using TelmeRia.Slot.Slot.Slot320.Footer;
using TelmeRia.Slot.Slot.Slot320.Nudge;
using TelmeRia.Slot.Slot.Slot320.Popups;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot320.Respins;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using TelmeRia.Slot.Slot.Slot74.StartPopup;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot320.Modules
{
    public class Slot320BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs the base registrations first. Autofac gives a single resolution the last
            // registration of a service, so where the base already bound a service, the binding
            // below wins.
            base.Load(builder);
            // the footer's win amount controller, as FooterCommonModule registers it (its footer controller takes it)
            builder.RegisterType<TelmeRia.Shared.Slot.Footer.WinAmount.FooterWinAmountController>().As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountController>().As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountCalculatorController>().InstancePerLifetimeScope();

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            builder.RegisterModule<Slot320StateMachineModule>();
            builder.RegisterModule<Slot320FreeSpinsModule>();
            builder
                .RegisterModule<Slot320JackpotModule>();
            builder.RegisterModule<Slot320RespinsModule>();

            // ExternallyOwned stops the container from disposing the validator when its scope
            // ends, so whoever resolves it manages its lifetime.
            builder.RegisterType<Slot74StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .ExternallyOwned();
            // TypedParameter fills the constructor's string parameter with "anim" by type, and the
            // remaining arguments still come from the container.
            builder
                .RegisterType<ShowStartSlotPopupController>()
                .WithParameter(TypedParameter.From("anim"))
                .ExternallyOwned();
            // Every resolution of IStartSlotPopupController is wrapped in
            // Slot320ShowStartSlotControllerDecorator, which receives the undecorated instance, so
            // callers get the decorator.
            builder.RegisterDecorator<Slot320ShowStartSlotControllerDecorator, IStartSlotPopupController>();

            // The config is loaded once per lifetime scope using the slot id current at resolution
            // time. That one instance answers every interface listed below, so all consumers in a
            // scope see the same config object.
            builder
                .Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot320CustomConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<ISlot221CashIconConfig>()
                .As<ILandingIconsConfig>()
                .As<ISlot221JackpotConfig>()
                .As<ISlot221BonusConfig>()
                .As<ISlot221LowIconsConfig>()
                .As<IMultiBonusConfiguration>()
                .As<ISlot320StickyIconConfig>()
                .As<ISlot320RespinsConfig>()
                .As<IDefaultSwitcherConfig>()
                .InstancePerLifetimeScope();
            // Exposes the Jackpot section under its declared type. It is read from the scope's
            // shared config instance rather than loaded again, and the wheel icon section below
            // works the same way.
            builder
                .Register(c => c.Resolve<Slot320CustomConfig>().Jackpot)
                .InstancePerLifetimeScope();

            builder
                .Register(c => c.Resolve<Slot320CustomConfig>().WheelIconConfig)
                .InstancePerLifetimeScope();

            // Three registrars share IConditionRegistrar. Resolving
            // IEnumerable<IConditionRegistrar> yields all three in registration order, whereas a
            // single resolve yields only the last, Slot320ConditionRegistrar.
            builder
                .RegisterType<Slot221ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot291ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();

            // SingleInstance builds GameInfo once for the whole container, so it keeps the slot id
            // that was current at its first resolution, even in later scopes.
            builder
                .Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .SingleInstance();

            builder.RegisterType<Slot320SlotParams>()
                .InstancePerLifetimeScope();
            // Exposes IGraphicsSlotParams through PostConstructionFactory.Create, handing it a
            // delegate that resolves Slot320SlotParams from the same context; both registrations
            // are per scope.
            builder
                .Register(c => PostConstructionFactory.Create(() => c.Resolve<Slot320SlotParams>()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Each As<> binding of this kind maps a common component type to its slot-320
            // subclass, so code resolving the common type gets slot-320 behaviour.
            builder
                .RegisterType<Slot320FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<PaytablePopupComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<PaytablePopupWithCloseSoundController>()
                .As<PaytablePopupController>()
                .ExternallyOwned();

            // Only DeviceScreen comes from the container; the two vectors are fixed values passed
            // directly.
            builder
                .Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30, 20), new Vector2D(1, 1.12f)))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320StartGameResponseModifier>()
                .As<IStartGameResponseModifier>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot320SpinResponseModifier>()
                .As<ISpinResponseModifier>()
                .InstancePerLifetimeScope();

            // One Slot221BetManager per scope serves as itself, as FeatureBetFeatureManager and as
            // GameFeatureManager, so state changed through any of these types is seen through the
            // others.
            builder.RegisterType<Slot221BetManager>()
                .AsSelf()
                .As<FeatureBetFeatureManager>()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot221IconProgressFactory>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320TotalWinAnimationComponentNew>()
                .As<TotalWinAnimationComponentNew>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320IconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            // The values 0 and true fill the constructor's int and bool parameters by type. This
            // is a separate registration from the MultiEngineDefaultReelEngineComponent registered
            // as itself above.
            builder.RegisterType<Slot320MultiEngineReelEngineComponent>()
                .As<ReelEngineComponentBase>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(TypedParameter.From(true))
                .InstancePerLifetimeScope();
            builder
                .RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            // Flattens the landing icon lists of every type into one list, and Distinct keeps one
            // entry for an icon listed under several types, e.g. [A,B] and [B,C] give [A,B,C]. The
            // fixed strings anim and anticipation are passed with it.
            builder
                .Register(c => new LandedIconComponent(c.Resolve<ILandingIconsConfig>().LandingIcons
                    .SelectMany(kvp => kvp.Value).Distinct().ToList(), "anim", "anticipation"))
                .InstancePerLifetimeScope();

            // PositionalParameter binds each string to the constructor parameter at the same
            // index, 0 to 3, so the array order must match the constructor's parameter order.
            builder.RegisterType<CustomBackgroundComponent>().WithParameters(new[]
                                                                             {
                                                                                 "bg",
                                                                                 "bg_0",
                                                                                 "bg_1",
                                                                                 "",
                                                                             }.Select((i, index) => new PositionalParameter(index, i)))
                   .InstancePerLifetimeScope();
            
            // Four landing animators share ILandingAnimator, one per landing icon type, each given
            // its own type's icon list. Only an IEnumerable<ILandingAnimator> resolution gets all
            // four. Regular and Bonus pass 3 as the third argument, where JackPot and Scatter pass
            // 1.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                new[] { 0 }, false, 3, new[] { 1, 1, 1, 1, 1 },
                c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Regular].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    new[] { 0 }, false, 3, new[] { 1, 1, 1, 1, 1 },
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Bonus].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    new[] { 0 }, false, 1, new[] { 1, 1, 1, 1, 1 },
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.JackPot].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    new[] { 0 }, false, 1, new[] { 1, 1, 1, 1, 1 },
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320RegularAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320BonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot320FeatureBetComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<DefaultTotalWinAfterBonusComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<FeatureBetMultiplierDataProvider>()
                .As<IMultiplierDataProvider>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320CashIconsController>()
                .As<ICashIconsController<Slot221CashIconItem>>()
                .InstancePerLifetimeScope();
            // Built by hand because the component needs two ISlot221CashIconAnimationController
            // arguments that differ only by key, Regular and FreeSpin, which automatic constructor
            // resolution could not tell apart.
            builder
                .Register(c => new Slot320CashIconComponent(
                    c.Resolve<IFramePulse>(),
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<ICashIconsController<Slot221CashIconItem>>(),
                    c.Resolve<ISlot221CashIconConfig>(),
                    c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Regular),
                    c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.FreeSpin)
                ))
                .InstancePerLifetimeScope();
            // The string fills the nudging component's string parameter by type with the holder
            // name anim_icons_holder_0.
            builder.RegisterType<Slot320NudgingComponent>()
                .WithParameter(TypedParameter.From("anim_icons_holder_0"))
                .InstancePerLifetimeScope();
            builder
                .RegisterType<ConditionalRandomSlotSoundComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            // Takes the state machine and the state listener from the container, plus three fixed
            // sound names.
            builder
                .Register(c => new Slot290SoundComponent(
                    c.Resolve<IGameStateMachine<SpinResponse>>(),
                    c.Resolve<SlotStateListenerComponent>(),
                    "free_spins_bg", "reels_spin_1", "bonus_bg"))
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot221PopupEventSenderComponent>()
                .As<PopupEventSenderComponent>()
                .InstancePerLifetimeScope();
            // Keyed-only registrations are reachable only through ResolveKeyed with the matching
            // Slot221CashIconAnimationType; a plain resolve of the interface finds none of them.
            builder
                .RegisterType<Slot221RegularCashIconAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Regular)
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot221FreeSpinCashIconAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.FreeSpin)
                .InstancePerLifetimeScope();
            // One registration under two keys, so within a scope, resolving by Jackpot or by Bonus
            // returns the same instance.
            builder
                .RegisterType<Slot221JackpotIconCashAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Jackpot)
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Bonus)
                .InstancePerLifetimeScope();
            // One switcher instance per scope is exposed as its base class, its interface and
            // itself, so all three resolve to the same object.
            builder
                .RegisterType<DefaultMultiModeSlotSwitcher>()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<MultiModeSwitcherInitComponent>()
                .InstancePerLifetimeScope();
            // Closed over Slot221FeatureBetPopup and externally owned like the other popup
            // controllers here, so the container never disposes it.
            builder
                .RegisterType<Slot221FeatureBetPopupController<Slot221FeatureBetPopup>>()
                .ExternallyOwned();
        }
    }
}
