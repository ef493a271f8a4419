/*
 * Assembles the multi-engine component list for Slot390. After the base defaults, four generic
 * components are removed, including PopupEventSenderComponent, which the other builders here do
 * not remove. One chain then adds the reel engine, popups, landing, cash icons, mode switching,
 * fake reel setup, sounds and jackpots before calling ConfigureMaasComponents. Fast spin support
 * is added last and tied to the Slot390_AlwaysFlyBird feature type.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot377.Footer;
using TelmeRia.Slot.Slot.Slot390.FastSpin;
using TelmeRia.Slot.Slot.Slot390.Footer;
using TelmeRia.Slot.Slot.Slot390.Module;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot390.Components;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot390Builder : MultiEngineGameStateMachineIocBuilder<Slot390BuilderModule>
    {
        public Slot390Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Base setup comes first so the removal chain below has the default components to act
            // on.
            base.AddComponentsInternal();
            // The lone semicolon on its own line ends this chained statement; the four removals
            // run in the order written.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
            ;
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot377TotalWinAnimationComponent>()
                .AddComponent<CashIconsComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<Slot390FreeSpinIndicatorComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot390SoundComoponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<Slot390ReelsIdleComponent>()
                .AddDefaultJackpotComponents()
                .AddSocialJackpotComponents("Slot390MegaJackpot")
                .AddCommonSocialJackpotComponents()
                .ConfigureMaasComponents()
                ;

            Bootstrapper
                .AddDefaultFastSpinComponents(FeatureType.Slot390_AlwaysFlyBird);
        }
    }
}
