/*
 * Assembles the Slot348 game on the multi-engine state machine builder with Slot348BuilderModule.
 * The base defaults are registered first, the wild and anticipators activators are removed, and
 * one chain then adds the shared and Slot348-specific components. The jackpot helpers are called
 * in a second statement on Bootstrapper after the component chain, with the "Slot348MegaJackpot"
 * key.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot137.DrawOrder;
using TelmeRia.Slot.Slot.Slot261;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.Footer;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Sounds;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
   
    public class Slot348Builder: MultiEngineGameStateMachineIocBuilder<Slot348BuilderModule>
    {
        public Slot348Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
      
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Both removals act on the base's registrations, which is why they follow the base
            // call. AnticipationComponent is added in the chain below.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>();
            
            // MultiEngineDefaultReelEngineComponent, with its 0 argument, is the last item of this
            // chain, whereas Slot339Builder and Slot340Builder add it near the start. The chain
            // also pulls in the reused Slot137 draw-order and Slot261 overlapping-icon components
            // and a footer event sender.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot137StickyIconsDrawOrderComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<Slot348SpinProgressComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot348CashIconsComponent>()
                .AddComponent<Slot348TotalWinAnimationComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<FooterEventSenderComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot348SoundComponent>()
                .AddComponent<Slot261ClearOverlappingIconsComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0);
         
                // This statement is split from the chain above but runs on the same Bootstrapper
                // afterward, so the jackpot groups come after all the components.
                Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot348MegaJackpot");
        }
    }
}
