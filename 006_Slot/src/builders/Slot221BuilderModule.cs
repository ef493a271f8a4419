/*
 * Wires the Slot221 game into the Autofac container by layering its own parameters, bet manager,
 * config, bonus, jackpot, cash icon, landing and animation components over the registrations
 * inherited from the base module. Most registrations are scoped per lifetime scope, so each scope
 * shares one instance of each registration across every service it is exposed as. Several
 * components are built by factory lambdas that pull their dependencies from the container only
 * when first resolved. This includes keyed cash icon animation controllers chosen by
 * Slot221CashIconAnimationType, so the order of registrations inside Load does not matter.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Actions.Lines.Animations;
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
using TelmeRia.Slot.Slot.Slot221.Jackpot;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Core.Conditions;
using Slots.Common.Slot;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module for Slot221 that extends the dynamic game state machine module with
    /// game-specific services.
    /// </summary>
    public class Slot221BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Called by Autofac when the module is registered; every registration here ends up in the
        /// container being built.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs the base registrations first, so any service registered again below is resolved
            // to the Slot221 version, because Autofac returns the last registration for a
            // single-service resolve.
            base.Load(builder);

            builder.RegisterType<Slot221SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // One bet manager instance per scope serves all three service types, so feature bet
            // logic and general feature logic see the same state.
            builder.RegisterType<Slot221BetManager>()
                .AsSelf()
                .As<FeatureBetFeatureManager>()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221SpinAgainPopupController>().InstancePerLifetimeScope();

            // Loads the Slot221 custom config for the slot id held by ICurrentSlotIdStorage at
            // resolve time. The slot id must be set before anything in the scope first needs one
            // of these config interfaces.
            builder.Register(c =>
                {
                    return c.Resolve<ISlotConfigManager>()
                        .LoadCustomConfig<Slot221CustomConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId);
                })
                .AsSelf()
                .As<ISlot221CashIconConfig>()
                .As<ILandingIconsConfig>()
                .As<ISlot221JackpotConfig>()
                .As<ISlot221BonusConfig>()
                .As<ISlot221LowIconsConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221IconProgressFactory>()
                .InstancePerLifetimeScope();
            // Built by hand so that the Bonus key can pick the cash icon animation controller; a
            // plain RegisterType could not choose a keyed dependency.
            builder.Register<Slot221StartBonusComponent>(c => new Slot221StartBonusComponent(c.Resolve<InGameBonusControllerBase<Slot221BonusResult>>(),
                    c.Resolve<ISlot221BonusConfig>(),
                    c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Bonus),
                    c.Resolve<IFooterFreeSpinsTotalWinController>(),
                    c.Resolve<ISpinStopFooter>(),
                    c.Resolve<IConditionProvider>(),
                    c.Resolve<IGameService>()))
                .As<StartBonusComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithGameStateMachine<FooterWithTotalWinWithoutLines>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            // Exposed both as itself and as the generic processor factory interface, so consumers
            // of either get the same per-scope factory.
            builder.RegisterType<Slot221InGameProcessorFactory>()
                .AsSelf()
                .As<IInGameProcessorFactory<object, Slot221BonusItemResult>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221InGameBonusController>().As<InGameBonusControllerBase<Slot221BonusResult>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221JackpotDataProvider>()
                .AsSelf()
                .As<IJackpotDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            // The icon enumerator is given two reel modifiers: one built from the low icons list
            // in the Slot221 config, and a null modifier.
            builder.Register<ModifiableIconEnumeratorComponent>(c => new ModifiableIconEnumeratorComponent(new Slot221ViewReelsModifier(c.Resolve<ISlot221LowIconsConfig>().LowIcons),
                    new NullViewReelsModifier()))
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            builder.Register<ReelEngineComponent<Slot221ReelEngine>>(c => new ReelEngineComponent<Slot221ReelEngine>(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Merges the icon lists of every landing icon type into one list without duplicates.
            // For example, a scatter list of [A, B] and a cash list of [B, C] give [A, B, C].
            builder.Register<LandedIconComponent>(c => new LandedIconComponent(
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(),
                    "anim",
                    "anticipation")).InstancePerLifetimeScope();

            // The four strings fill the first four constructor arguments by position. Any
            // remaining constructor parameters are still resolved from the container.
            builder.RegisterType<CustomBackgroundComponent>()
                .WithParameters(new[]
                {
                    new PositionalParameter(0, (object)"bg"),
                    new PositionalParameter(1, (object)"bg_0"),
                    new PositionalParameter(2, (object)"bg_1"),
                    new PositionalParameter(3, (object)"bg_norm")
                })
                .InstancePerLifetimeScope();

            // Both landing animators are registered as ILandingAnimator, so a resolve of all
            // ILandingAnimator services returns both. A single resolve returns the cash icon one,
            // because it is registered later.
            builder.Register<BaseSingleLandingAnimationComponent<Slot144ScatterLandingAnimator>>(c =>
                    new BaseSingleLandingAnimationComponent<Slot144ScatterLandingAnimator>(false,
                        c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.ScatterIcon].ToArray()))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register<BaseSingleLandingAnimationComponent<BaseLandingAnimator>>(c =>
                    new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false,
                        c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.CashIcons].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReferenceAnticipatorsActivatorComponent>()
                .As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RightIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221RegularAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221BonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot221ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot221FeatureBetComponent>().InstancePerLifetimeScope();

            builder.RegisterType<FeatureBetMultiplierDataProvider>()
                .As<IMultiplierDataProvider>()
                .InstancePerLifetimeScope();

            // The controller is resolved through its generic interface, which the cash icon
            // component factory below depends on.
            builder.RegisterType<Slot221CashIconController>().As<ICashIconsController<Slot221CashIconItem>>().InstancePerLifetimeScope();
            // The cash icon component gets two different keyed animation controllers: Regular for
            // base spins and FreeSpin for free spins.
            builder.Register<Slot221CashIconComponent>(c =>
                    new Slot221CashIconComponent(c.Resolve<ICashIconsController<Slot221CashIconItem>>(),
                        c.Resolve<ISlot221CashIconConfig>(),
                        c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Regular),
                        c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.FreeSpin))).InstancePerLifetimeScope();
            builder.RegisterType<Slot221NudgingComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221JackpotDataProvider>()
                .AsSelf()
                .As<IJackpotDataProvider>()
                .InstancePerLifetimeScope();

            // Resolves IJackpotDataProvider from the container, the Jackpot-keyed animation
            // controller and the jackpot panel. These registrations are satisfied by
            // Slot221JackpotDataProvider and JackpotPanel<DefaultJackpotPanelItem>.
            builder.Register<Slot221JackpotComponent>(c => new Slot221JackpotComponent(c.Resolve<IJackpotDataProvider>(),
                    c.ResolveKeyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Jackpot),
                    c.Resolve<ISlot221JackpotConfig>(),
                    c.Resolve<IJackpotPanel<DefaultJackpotPanelItem>>()))
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221JackpotPopupListenerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>()
                .As<IJackpotPanel<DefaultJackpotPanelItem>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ConditionalRandomSlotSoundComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221PopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
            // The keyed animation controllers are reached only through ResolveKeyed, since none of
            // them is registered as a plain ISlot221CashIconAnimationController.
            builder.RegisterType<Slot221RegularCashIconAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Regular)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot221FreeSpinCashIconAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.FreeSpin)
                .InstancePerLifetimeScope();
            // One registration carries both the Jackpot and Bonus keys. Within a scope, the
            // jackpot and start bonus components therefore share the same controller instance.
            builder.RegisterType<Slot221JackpotIconCashAnimationController>()
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Jackpot)
                .Keyed<ISlot221CashIconAnimationController>(Slot221CashIconAnimationType.Bonus)
                .InstancePerLifetimeScope();
            // This registration has no lifetime setting, so it uses Autofac's default of a new
            // instance per resolve. ExternallyOwned means the container does not dispose it, so
            // whoever resolves it is responsible for its cleanup.
            builder.RegisterType<Slot221FeatureBetPopupController<Slot221FeatureBetPopup>>()
                .ExternallyOwned();
        }
    }
}
