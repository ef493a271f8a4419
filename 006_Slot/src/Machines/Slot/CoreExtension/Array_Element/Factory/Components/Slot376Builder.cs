/*
 * Builds the Slot376 machine's component list on the multi-engine state-machine builder. After the
 * base defaults and three removals, it reorders base components and appends landing, popup, reel,
 * background, fake-reel, progress and cash-icon components. Maas configuration ends that chain,
 * before the jackpots rather than after them. Buy-bonus support is added under the
 * BuyBonus_Slot376 flag, together with two listeners tied to the free-spins popups that show or
 * hide the buy-bonus button.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.FreeSpins.Events;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet;
using TelmeRia.Slot.Slot.Slot376.Module;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot376Builder : MultiEngineGameStateMachineIocBuilder<Slot376MaasBuilderModule>
    {
        public Slot376Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // This reorders existing entries rather than adding one, so it depends on the list the
            // base call produced.
            Bootstrapper.MoveBefore<ControllerBaseLauncherComponent, FooterComponent>();

            // LandedIconComponent is placed after ScaleComponent. Unlike the other builders,
            // ConfigureMaasComponents closes this chain before the jackpot components are added.
            Bootstrapper
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot376ProgressComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot376CashIconComponent>()
                .ConfigureMaasComponents();



            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot376MegaJackpot");

            // The buy-bonus set and the two listeners below all share the BuyBonus_Slot376 flag.
            Bootstrapper
                .AddBuyBonusComponents(FeatureType.BuyBonus_Slot376);

            ConfigureBuyBonusComponents(Bootstrapper);
        }

        /// <summary>
        /// This method is static and receives the bootstrapper explicitly. Each listener is
        /// registered only under the BuyBonus_Slot376 segment condition. The show listener is typed
        /// on the end-free-spins popup's Closed event, and the hide listener on the
        /// start-free-spins popup's Opened event.
        /// </summary>
        private static void ConfigureBuyBonusComponents(SlotBootstrapper bootstrapper)
        {
            // This follows the same three steps as the fast-spin registrations in Slot369Builder:
            // start the registration, attach the feature-checker lambda, then finish it.
            bootstrapper
                .BuildComponentRegistration<ShowBuyBonusButtonListenerComponent<EndFreeSpinsPopupEvents.Closed>>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.BuyBonus_Slot376))
                .BuildRegistration();

            bootstrapper
                .BuildComponentRegistration<HideBuyBonusButtonListenerComponent<StartFreeSpinsPopupEvents.Opened>>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.BuyBonus_Slot376))
                .BuildRegistration();
        }
    }
}
