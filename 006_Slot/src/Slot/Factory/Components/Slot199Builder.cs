/*
 * Adapts the multi-engine state-machine builder for Slot199 in a single chain run after the base
 * registration. It removes the common wild activator, puts the footer before its sound, and places
 * landing components after ScaleComponent and the multi-engine reel engine after
 * ReelEngineComponentBase. It then builds one run starting from a start-slot popup after
 * PopupEventSenderComponent. That run moves the start bonus and touch area and inserts total-win,
 * sound, jackpot, slot switcher, icon animation, background, respin popup, market, tooltip, wheel,
 * denomination, sound and respin counter components.
 */
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot199;
using TelmeRia.Slot.Slot.Slot199.Components;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot199Builder : MultiEngineGameStateMachineIocBuilder<Slot199BuilderModule>
    {
        public Slot199Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Called before the chain because anchors such as ScaleComponent,
            // ReelEngineComponentBase and PopupEventSenderComponent are not added in this method.
            base.AddComponentsInternal();

            // Every anchor is either a component this method does not add or one placed earlier in
            // this chain, so call order matters. For example, LandedIconComponent is inserted
            // before CompositeLandingAnimatorComponent anchors on it, with the reel-engine insert
            // between them. The two market data providers sit between the respin popup and
            // Slot199MarketComponent in the order written.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
             .MoveBefore<FooterComponent, FooterSoundComponent>()
            .InsertAfter<LandedIconComponent, ScaleComponent>()
             .InsertAfter<MultiEngineDefaultReelEngineComponent, ReelEngineComponentBase>()
             .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
             .InsertAfter<StartSlotPopupComponent, PopupEventSenderComponent>()
             .MoveAfter<StartBonusComponent, StartSlotPopupComponent>()
             .MoveAfter<ReelsTouchAreaComponent, StartBonusComponent>()
             .InsertAfter<TotalWinAnimationComponent, ReelsTouchAreaComponent>()
             .InsertAfter<Slot199SoundComponent, TotalWinAnimationComponent>()
             .InsertAfter<Slot199JackpotComponent, Slot199SoundComponent>()
             .InsertAfter<Slot199SlotSwitcherComponent, Slot199JackpotComponent>()
             .InsertAfter<Slot199CardIconAnimationComponent, Slot199SlotSwitcherComponent>()
             .InsertAfter<Slot199OverlayIconsAnimationComponent, Slot199CardIconAnimationComponent>()
             .InsertAfter<Slot199CustomBackgroundComponent, Slot199OverlayIconsAnimationComponent>()
             .InsertAfter<Slot199ReSpinPopupComponent, Slot199CustomBackgroundComponent>()
             .InsertAfter<Slot199MarketRequestDataProviderComponent, Slot199ReSpinPopupComponent>()
             .InsertAfter<Slot199MarketDataProviderComponent, Slot199MarketRequestDataProviderComponent>()
             .InsertAfter<Slot199MarketComponent, Slot199MarketDataProviderComponent>()
             .InsertAfter<InfoTooltipComponent, Slot199MarketComponent>()
             .InsertAfter<Slot199WheelOfFortuneComponent, InfoTooltipComponent>()
             .InsertAfter<StartWheelOnEventComponent, Slot199WheelOfFortuneComponent>()
             .InsertAfter<Slot199DenominationComponent, StartWheelOnEventComponent>()
             .InsertAfter<Slot199RandomSlotSoundsComponent, Slot199DenominationComponent>()
            .InsertAfter<CustomAnticipatorsReelSoundModelComponent, Slot199RandomSlotSoundsComponent>()
              .InsertAfter<Slot199ReSpinCounterPanelComponent, CustomAnticipatorsReelSoundModelComponent>();
        }
    }

}
