/*
 * Assembles slot 366's components over the multi-engine state-machine builder with its MAAS
 * module, and adds a buy bonus feature. After the base defaults it reorders the launcher relative
 * to the footer and removes three shared components. It then adds popups, landing, a default reel
 * engine, free spin and respin indicators, fake-reels components from slot 311, bet storage, typed
 * bet logic and a view reels setter. Jackpots and the MAAS configuration follow. Last come the buy
 * bonus components and four listener registrations that show or hide the buy bonus button around
 * the respin and free spin popups.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Component;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.TypedBet;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot366.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot366.Module;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot366Builder : MultiEngineGameStateMachineIocBuilder<Slot366MaasBuilderModule>
    {
        public Slot366Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The reorder and removals below act on the list the base produces, so this call stays
            // first.
            base.AddComponentsInternal();

            Bootstrapper
                .MoveBefore<ControllerBaseLauncherComponent, FooterComponent>();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // The default reel engine is added with an argument, as in the 354 builder.
            // LandedIconComponent stays directly before the InsertAfter call that names it.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<DynamicStartSlotTooltipComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<Slot361TotalWinAnimationComponent>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<CustomReSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<CashIconsComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<LastPlayedBetStorageComponent>()
                .AddComponent<TypedBetLogicComponent>()
                .AddComponent<Slot366InitGameViewReelsSetterComponent>();

            // ConfigureMaasComponents ends this chain, so it runs before the buy bonus components
            // below are added.
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot366MegaJackpot")
                .ConfigureMaasComponents();

            // Registers buy bonus components keyed by the 366 feature type; the listener
            // registrations that follow check the same feature type in their conditions.
            Bootstrapper.AddBuyBonusComponents(FeatureType.BuyBonus366);

            ConfigureBuyBonusComponents(Bootstrapper);
        }

        /// <summary>
        /// Registers four button listeners, each a generic component closed over a popup event
        /// type. The show listeners use the Closed events of the end-respins and end-free-spins
        /// popups, and the hide listeners use the Opened events of the start-respins and
        /// start-free-spins popups. Every registration is gated by AvailableWithSegmentCondition on
        /// the BuyBonus366 feature check, so all four follow the same feature flag as the buy bonus
        /// components, and each chain finishes with BuildRegistration.
        /// </summary>
        private static void ConfigureBuyBonusComponents(SlotBootstrapper bootstrapper)
        {
            bootstrapper
                .BuildComponentRegistration<ShowBuyBonusButtonListenerComponent<TelmeRia.Shared.Popups.ReSpins.Events.EndReSpinsPopupEvents.Closed>>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.BuyBonus366))
                .BuildRegistration();

            bootstrapper
                .BuildComponentRegistration<ShowBuyBonusButtonListenerComponent<TelmeRia.Shared.Popups.FreeSpins.Events.EndFreeSpinsPopupEvents.Closed>>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.BuyBonus366))
                .BuildRegistration();

            // The hide listeners key on the Opened events of start popups, the counterpart to the
            // Closed events of end popups used by the show listeners above.
            bootstrapper
                .BuildComponentRegistration<HideBuyBonusButtonListenerComponent<TelmeRia.Shared.Popups.ReSpins.Events.StartReSpinsPopupEvents.Opened>>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.BuyBonus366))
                .BuildRegistration();

            bootstrapper
                .BuildComponentRegistration<HideBuyBonusButtonListenerComponent<TelmeRia.Shared.Popups.FreeSpins.Events.StartFreeSpinsPopupEvents.Opened>>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.BuyBonus366))
                .BuildRegistration();
        }
    }
}
