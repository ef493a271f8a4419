/*
 * Assembles the Slot349 game on the multi-engine state machine builder with
 * Slot349MaasBuilderModule. After the base defaults are registered, the wild activator and start
 * bonus components are removed. One chain then adds the reel engine and the popup, landing,
 * tooltip, Slot349 cash icon, background, win animation, free-spin counter, sound and
 * mode-switcher components, followed by the jackpot groups keyed by "Slot349MegaJackpot". The
 * chain ends with ConfigureMaasComponents, so it runs after every component above has been added.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot349.Background;
using TelmeRia.Slot.Slot.Slot349.Footer;
using TelmeRia.Slot.Slot.Slot349.Icons;
using TelmeRia.Slot.Slot.Slot349.Module;
using TelmeRia.Slot.Slot.Slot349.Sounds;
using TelmeRia.Slot.Slot.Slot349.Switcher;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Anticipation;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot349Builder : MultiEngineGameStateMachineIocBuilder<Slot349MaasBuilderModule>
    {
        public Slot349Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }


        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();
            
            // LandedIconComponent is added immediately before the InsertAfter call that names it,
            // so that call can refer to it within the same chain. AfterStopDelayComponent is added
            // only by this builder.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<StartSlotComponent>()

                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                
                .AddComponent<InfoTooltipComponent>()

                .AddComponent<Slot349CashIconsComponent>()
                .AddComponent<AnticipationComponent>()

                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<Slot349CustomBackgroundComponent>()
                .AddComponent<Slot349TotalWinAnimationComponentNew>()
                .AddComponent<Slot349FreeSpinCounterComponent>()
                .AddComponent<Slot349RandomSlotSoundsComponent>()
                .AddComponent<Slot349AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot349MaasModeSwitcherComponent>()
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot349MegaJackpot")
                .ConfigureMaasComponents();
        }
    }
}
