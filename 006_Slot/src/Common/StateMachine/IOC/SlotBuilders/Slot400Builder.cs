/*
 * Builds the multi-engine component list for Slot400, drawing most game components from the
 * Slot336 and Slot311 folders. Only two defaults are removed; unlike most of the other
 * multi-engine builders here, AnticipatorsActivatorComponent is not among them. One chain adds the
 * reel engine, popups, mode switcher, landing, sounds, free-spin and re-spin counters, re-spin
 * event senders, cash icons, fake reels and mystery icon updates, then calls
 * ConfigureMaasComponents. Jackpots and fast spin follow in separate chains.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Features;
using TelmeRia.Slot.Slot.Slot336.Features.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using TelmeRia.Slot.Slot.Slot400.Modules;
using TelmeRia.Slot.Slot.Slot400.FakeReels;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot400Builder : MultiEngineGameStateMachineIocBuilder<Slot400MaasBuilderModule>
    {
        public Slot400Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Base defaults come first so the two removals below can act on them.
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
               .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<PaytablePopupComponent>()
               .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot336MaasModeSwitcherComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot336FreeSpinsCounterComponent>()
                .AddComponent<Slot336FreeSpinWinBoxUpdateComponent>()
                .AddComponent<Slot336ReSpinCounterComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<ReSpinsStartEventSenderComponent>()
                .AddComponent<ReSpinsEndEventSenderComponent>()
                .AddComponent<Slot336CashIconsComponent>()
                .AddComponent<Slot336ProgressiveFreeSpinsEndedComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot400MysteryIconUpdateAfterSpinComponent>()
                .AddComponent<Slot400MysteryIconUpdateBeforeSpinComponent>()
                .ConfigureMaasComponents();
            // Two named social jackpots are registered, each by its own AddSocialJackpotComponents
            // call with a distinct key.
            Bootstrapper.AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot400MegaJackpot")
                .AddSocialJackpotComponents("Slot400BigMeowJackpot");

            // Fast spin is added last and tied to the Slot400_ItsMeowTime feature type.
            Bootstrapper
                .AddDefaultFastSpinComponents(FeatureType.Slot400_ItsMeowTime);
        }
    }
}
