/*
 * Assembles the Slot336 game's components on the multi-engine state machine builder with
 * Slot336MaasBuilderModule. The base registers its defaults first and two of them are removed. A
 * single chain then adds the reused Slot307 start popup, the reel engine and draw order, and the
 * shared popup, tooltip, mode switcher, landing, sound and anticipation components. It continues
 * with the Slot336 free-spin, re-spin and cash icon components, the re-spin start and end event
 * senders, and the jackpot groups. ConfigureMaasComponents comes last, after every other addition.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot336.Module;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using TelmeRia.Slot.Slot.Slot336.Features;
using TelmeRia.Slot.Slot.Slot336.Features.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot336Builder : MultiEngineGameStateMachineIocBuilder<Slot336MaasBuilderModule>

    {
        public Slot336Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

       

       
        
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // These removals follow the base call so that they act on its registrations.
            // Slot349Builder, which also uses a Maas module, removes the same two components.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // Slot307StartSlotPopupComponent opens the chain, ahead of the reel engine that is
            // registered with argument 0. The ReSpinsStartEventSenderComponent and
            // ReSpinsEndEventSenderComponent pair sits next to the re-spin counter.
            Bootstrapper
                .AddComponent<Slot307StartSlotPopupComponent>()

                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<OutOfCoinsComponent>()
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

                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot336MegaJackpot")
                .ConfigureMaasComponents();
        }

       
    }
}
