/*
 * Assembles the components for the Slot339 game on the multi-engine state machine builder,
 * parameterised by Slot339BuilderModule. The override first lets the base register its defaults
 * and then drops one of them. It then appends shared popup, landing, tooltip and sound components,
 * the Slot339 cash icon, progress and sound components, and finally the jackpot groups keyed by
 * "Slot339MegaJackpot". All steps run in a fixed order inside one method, so each call sees the
 * effect of the ones before it.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137.DrawOrder;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot339.AnimationComponents;
using TelmeRia.Slot.Slot.Slot339.CashIcons;
using TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Component;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot339.Sounds;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot339Builder : MultiEngineGameStateMachineIocBuilder<Slot339BuilderModule>
    {
        public Slot339Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The removal follows the base call so that it acts on what the base registered.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>();

            // MultiEngineDefaultReelEngineComponent is the one registration in this chain that is
            // given an argument, 0. The jackpot helpers close the chain, and the social jackpot
            // group is named by its string key.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<Slot137StickyIconsDrawOrderComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot203JackpotTooltipComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()

                .AddComponent<Slot339CashIconsComponent>()
                .AddComponent<Slot339GoodFortuneComponent>()
                .AddComponent<Slot339AverageBetInitComponent>()
                .AddComponent<Slot339AverageBetUpdateComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot339SoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()

                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot339MegaJackpot");
        }
    }
}
