/*
 * Builds slot 409 on the multi-engine state-machine builder. It removes three base components,
 * then appends reel engine, scatter, landing, cash icon, progressive, fake-reel, slot-switcher,
 * background, sound and anticipation components. That chain ends with the MAAS configuration. A
 * second chain adds the jackpot helpers, the social jackpot keyed "Slot409MegaJackpot" and the
 * slot's fast-spin set.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot367.Landing;
using TelmeRia.Slot.Slot.Slot409;
using TelmeRia.Slot.Slot.Slot409.Module;
using TelmeRia.Slot.Slot.Slot409.CashIcon;
using TelmeRia.Slot.Slot.Slot409.FakeReels;
using TelmeRia.Slot.Slot.Slot409.Footer;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using TelmeRia.Slot.Slot.Slot409.ReSpins.SocialJackpot;
using TelmeRia.Slot.Slot.Slot409.ScatLogic;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot409Builder : MultiEngineGameStateMachineIocBuilder<Slot409BuilderModule>
    {
        /// <summary>
        /// Slot 409 Builder
        /// </summary>
        public Slot409Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Unlike slot 408, the popup event sender stays in the set here.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // MultiEngineDefaultReelEngineComponent is added with an explicit argument of 0,
            // unlike the other additions. LandedIconComponent is appended before
            // Slot367CompositeLandingAnimatorComponentWithoutDelay is inserted next to it. The SJ
            // panel anticipation component follows the general AnticipationComponent.
            // ConfigureMaasComponents runs last in this chain.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot409ScatterExecutionComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<DefaultSlotFastStopComponent>()
                .InsertAfter<Slot367CompositeLandingAnimatorComponentWithoutDelay, LandedIconComponent>()
                .AddComponent<Slot409CashIconsComponent>()
                .AddComponent<Slot409BowlProgressiveComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot409TotalWinAnimationComponent>()
                .AddComponent<Slot409FakeReelsComponent>()
                .AddComponent<Slot409FakeReelInitializeComponent>()
                .AddComponent<Slot409SlotSwitcherComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot409SjPanelAnticipationComponent>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .ConfigureMaasComponents();

            // Runs after the MAAS configuration above, so jackpot and fast-spin components come
            // after everything in the first chain.
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot409MegaJackpot")
                .AddDefaultFastSpinComponents(FeatureType.Slot409_FastSpin);
        }
    }
}
